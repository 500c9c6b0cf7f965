/*
 * Implements the sending side of an XModem transfer over a connection. TransmitFrame turns data
 * blocks and end or cancel control frames into bytes, and incoming bytes are parsed into control
 * frames. Start attaches the parser to the connection's DataReceived event and Stop removes it, so
 * bytes are parsed only between the two calls. The parser is a small state machine that recognises
 * single-byte replies and a multi-byte cancel sequence. It throws away an unfinished sequence
 * after a second of silence.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Driver;
using Fendemex.Log.Slf4Net;

namespace Fendemex.ComLibrary.Phoenix.Protocol.XModemTransmit
{
    public class Protocol : IProtocol
    {
        /// <summary>
        /// The gap after which an unfinished cancel sequence is discarded. DataRx compares it with
        /// the time since the previous chunk.
        /// </summary>
        private static readonly TimeSpan FrameTimeout = TimeSpan.FromSeconds(1);

        private readonly IConnection connection;
        /// <summary>
        /// Kept in a field so Start and Stop add and remove the very same delegate.
        /// </summary>
        private readonly EventHandler<DataReceivedEventArgs> dataReceivedHandler;
        private ReceiveStates receiveState;
        private DateTime receiveTime;
        private int abortCount;
        /// <summary>
        /// Holds the byte that followed three cancel bytes, or -1 while none has been seen.
        /// abortCount is the position within the current cancel sequence, with the first cancel
        /// counted as 1.
        /// </summary>
        private int abortReason;
        private readonly static ILog log = LogManager.GetLogger(typeof(Protocol).FullName);

        private enum ReceiveStates
        {
            Data,
            Abort
        }

        public event EventHandler<FrameReceivedEventArgs> FrameReceived;
        public event EventHandler<FrameTransmitedEventArgs> FrameTransmited;

        public Protocol(IConnection connection)
        {
            this.connection = connection;
            this.dataReceivedHandler = this.OnReceiveData;
        }

        public void Start()
        {
            // MinValue makes the first chunk after Start look older than FrameTimeout, so parsing
            // always begins in the Data state.
            this.receiveTime = DateTime.MinValue; 
            this.connection.DataReceived += this.dataReceivedHandler;
        }

        public void Stop()
        {
            this.connection.DataReceived -= this.dataReceivedHandler;
        }

        public void TransmitFrame(IProtocolFrame frame)
        {
            // Only XModemTransmit frames are accepted. Any other type throws ProtocolTypeException
            // before anything is written.
            if (frame.GetProtocolType() != GetProtocolType())
            {
                throw new ProtocolTypeException("Protocol implementation for '" + GetProtocolType() +
                                                "' may not transmit a frame of '" + frame.GetProtocolType() + "'");
            }

            byte[] content;
            if (frame is ProtocolFrameControl)
            {
                content = CreateFrameControl(frame as ProtocolFrameControl);
            }
            else if (frame is ProtocolFrameData)
            {
                content = CreateFrameData(frame as ProtocolFrameData);
            }
            else
            {
                throw new NotSupportedException("Frame '" + frame.GetType().Name + "' not supported for transmission");
            }

            // The bytes go out before FrameTransmited is raised, so subscribers hear only about
            // frames already passed to the connection.
            this.connection.TransmitData(content, 0, content.GetLength(0));

            if (this.FrameTransmited != null)
            {
                try
                {
                    this.FrameTransmited(this, new FrameTransmitedEventArgs(frame));
                }
                catch (Exception ex)
                {
                    log.Warn("Exception in frame transmited handler.", ex);
                    // Unlike with received frames, a failing subscriber here is logged and then
                    // rethrown to the caller of TransmitFrame.
                    throw;
                }
            }
        }

        private static byte[] CreateFrameControl(ProtocolFrameControl frame)
        {
            switch (frame.Id)
            {
                case FrameId.Eot:
                    return new byte[] { (byte)FrameId.Eot };
                case FrameId.Can:
                    // Sends five cancel bytes, the same run DataRx needs to report a cancel
                    // without a reason.
                    return new byte[] { (byte)FrameId.Can, (byte)FrameId.Can, (byte)FrameId.Can, (byte)FrameId.Can, (byte)FrameId.Can };
                default:
                    throw new NotSupportedException("Only <eot> and <can> control frames can be transmitted.");
            }
        }

        private static byte[] CreateFrameData(ProtocolFrameData frame)
        {
            // A 128-byte block gets the Soh header and any other size gets Stx, matching how
            // XModem marks 128- and 1024-byte blocks. The count is not checked against 1024.
            byte header = frame.Count == 128 ? (byte)FrameId.Soh : (byte)FrameId.Stx;
            // The CRC covers only the data bytes, not the header or the block numbers.
            ushort crc = Crc.Calculate(Crc16.XModem, frame.Buffer, frame.Offset, frame.Count);

            // create transmit buffer: header(1) + id(1) + id'(1) + data(x) + crc(2)
            var transmitBuffer = new byte[frame.Count + 1 + 1 + 1 + 2];
            transmitBuffer[0] = header;
            transmitBuffer[1] = frame.Id;
            // The one's complement of the block number: block 1 is followed by 0xFE.
            transmitBuffer[2] = (byte)~frame.Id;
            Array.Copy(frame.Buffer, frame.Offset, transmitBuffer, 3, frame.Count);
            // The CRC is written big-endian into the last two bytes. For 128 data bytes the buffer
            // is 133 long and the CRC sits at indexes 131 and 132.
            BufferAccess.WriteUInt16BigEndian(crc, transmitBuffer, transmitBuffer.Length - 2);

            return transmitBuffer;
        }

        public ProtocolType GetProtocolType()
        {
            return ProtocolType.XModemTransmit;
        }

        private void DataRx(byte[] buffer, int offset, int count)
        {
            // A pause longer than FrameTimeout drops any unfinished cancel sequence from an
            // earlier chunk. Within the timeout the state carries over, so a sequence split across
            // chunks is still recognised.
            if (DateTime.UtcNow.Subtract(this.receiveTime) > FrameTimeout)
            {
                this.receiveState = ReceiveStates.Data;
            }

            this.receiveTime = DateTime.UtcNow;

            for (int i = 0; i < count; i++)
            {
                IProtocolFrame frame = null;
                var data = (FrameId)buffer[offset + i];

                switch (this.receiveState)
                {
                    case ReceiveStates.Data:
                        // Ready, Ack and Nack each become a control frame at once. A cancel byte
                        // opens the abort state, and every other byte is ignored.
                        switch (data)
                        {
                            case FrameId.Ready: frame = new ProtocolFrameControl(FrameId.Ready); break;
                            case FrameId.Ack: frame = new ProtocolFrameControl(FrameId.Ack); break;
                            case FrameId.Nack: frame = new ProtocolFrameControl(FrameId.Nack); break;
                            case FrameId.Can:
                                this.receiveState = ReceiveStates.Abort;
                                this.abortCount = 1;
                                this.abortReason = -1;
                                break;
                        }
                        break;
                    case ReceiveStates.Abort:
                        // abortCount now gives this byte's position in the sequence.
                        this.abortCount++;

                        // A cancel byte at positions 2 to 4 keeps the sequence going. One at
                        // position 5 completes a plain five-cancel abort, unless a reason byte was
                        // already taken.
                        if (data == FrameId.Can)
                        {
                            if (this.abortReason != -1)
                            {
                                // abort reason is invalid -> received <can><can><garbage>
                                this.receiveState = ReceiveStates.Data;
                            }
                            else if (this.abortCount == 5)
                            {
                                this.receiveState = ReceiveStates.Data;
                                frame = new ProtocolFrameControl(FrameId.Can);
                            }
                        }
                        else if (this.abortCount == 4)
                        {
                            // A non-cancel byte at position 4 is kept as the abort reason. At
                            // positions 2 or 3 such a byte ends the sequence through the last
                            // else.
                            this.abortReason = (int)data;
                        }
                        else if (this.abortCount == 5 && (~this.abortReason & 0xff) == (int)data)
                        {
                            // Position 5 must hold the complement of the reason. With reason 0x12
                            // the sequence completes on 0xED and yields a cancel frame carrying
                            // 0x12. Any other byte drops the sequence.
                            this.receiveState = ReceiveStates.Data;
                            frame = new ProtocolFrameControl(FrameId.Can, this.abortReason);
                        }
                        else
                        {
                            this.receiveState = ReceiveStates.Data;
                        }

                        break;
                }

                // Subscriber exceptions are logged and swallowed so the remaining bytes of the
                // chunk are still parsed.
                if (frame != null && this.FrameReceived != null)
                {
                    try
                    {
                        this.FrameReceived(this, new FrameReceivedEventArgs(frame));
                    }
                    catch (Exception ex)
                    {
                        log.Warn("Exception in frame received handler.", ex);
                    }
                }
            }
        }

        private void OnReceiveData(object sender, DataReceivedEventArgs e)
        {
            this.DataRx(e.Buffer, e.Offset, e.Count);
        }
    }
}
