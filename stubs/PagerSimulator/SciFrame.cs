// Stand-in for the pager firmware's SciFrame link layer (device side): frames are
// 7E | SAPI | control | data | CRC8 | 7E, with 7D/7E in the body sent as 7D, byte ^ 0x20.
using System;
using System.Collections.Generic;

namespace PagerSimulator
{
    /// <summary>
    /// SciFrame parser and builder of the simulated pager, with its own CRCs.
    /// </summary>
    internal class SciFrame
    {
        public const byte Flag = 0x7E;
        public const byte Escape = 0x7D;
        public const byte ControlPlain = 0x03;

        private readonly List<byte> body = new List<byte>();
        private bool inFrame;
        private bool escaped;

        /// <summary>
        /// Called with SAPI and data of each plain frame whose CRC is right.
        /// </summary>
        public event Action<byte, byte[]> FrameReceived;

        public void Receive(byte[] data)
        {
            foreach (byte b in data)
            {
                if (b == Flag)
                {
                    if (inFrame && !escaped && (body.Count >= 3) && (body[1] == ControlPlain))
                    {
                        byte[] frame = body.ToArray();
                        if (Crc8(frame, 0, frame.Length - 1) == frame[frame.Length - 1])
                        {
                            var payload = new byte[frame.Length - 3];
                            Array.Copy(frame, 2, payload, 0, payload.Length);
                            FrameReceived?.Invoke(frame[0], payload);
                        }
                    }
                    inFrame = true;
                    escaped = false;
                    body.Clear();
                }
                else if (!inFrame)
                {
                }
                else if (b == Escape && !escaped)
                {
                    escaped = true;
                }
                else
                {
                    body.Add(escaped ? (byte)(b ^ 0x20) : b);
                    escaped = false;
                }
            }
        }

        public static byte[] Build(byte sapi, byte[] payload)
        {
            var raw = new List<byte> { sapi, ControlPlain };
            raw.AddRange(payload);
            raw.Add(Crc8(raw.ToArray(), 0, raw.Count));

            var frame = new List<byte> { Flag };
            foreach (byte b in raw)
            {
                if (b == Flag || b == Escape)
                {
                    frame.Add(Escape);
                    frame.Add((byte)(b ^ 0x20));
                }
                else
                {
                    frame.Add(b);
                }
            }
            frame.Add(Flag);
            return frame.ToArray();
        }

        /// <summary>
        /// CRC-8/MAXIM: polynom 0x31 reflected (0x8C), init 0.
        /// </summary>
        public static byte Crc8(byte[] data, int offset, int count)
        {
            return (byte)Reflected(0x8C, data, offset, count);
        }

        /// <summary>
        /// CRC-16/KERMIT: polynom 0x1021 reflected (0x8408), init 0.
        /// </summary>
        public static ushort Crc16Kermit(byte[] data, int offset, int count)
        {
            return (ushort)Reflected(0x8408, data, offset, count);
        }

        private static uint Reflected(uint polynom, byte[] data, int offset, int count)
        {
            uint crc = 0;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = ((crc & 1) != 0) ? ((crc >> 1) ^ polynom) : (crc >> 1);
                }
            }
            return crc;
        }
    }
}
