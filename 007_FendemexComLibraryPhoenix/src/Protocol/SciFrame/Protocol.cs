/*
 * Carries frames over an IConnection as flag-delimited, byte-stuffed packets with a CRC-8 trailer.
 * TransmitFrame puts the SAPI and a control byte in front of the payload; the control byte marks
 * the payload as plain or AES-CTR. It then escapes the result and hands it to the connection.
 * Received chunks go through OnReceiveData into DataRx, a state machine that unescapes bytes into
 * a fixed buffer, checks the CRC on each closing flag and raises FrameReceived. Start resets the
 * parser and subscribes to the connection, so nothing is parsed before it; Stop and Dispose
 * unsubscribe.
 */
namespace Fendemex.ComLibrary.Phoenix.Protocol.SciFrame
{
    using System;
    using Auxiliaries;
    using Driver;
    using Log.Slf4Net;


    /// <summary />
    public class Protocol : IProtocol
    {
        private static readonly ILog log = LogManager.GetLogger("Fendemex.ComLibrary.Phoenix.Protocol.SciFrame.Protocol");
        /// <summary>
        /// Capacity of the receive buffer in unescaped bytes; a frame that grows past it is
        /// discarded.
        /// </summary>
        private const int frameSizeMax = 65536;

        /// <summary>
        /// Framing octets: 0x7e opens and closes a frame, 0x7d announces an escaped byte, and an
        /// escaped byte is sent XORed with 0x20, so a payload 0x7e travels as 0x7d 0x5e. The two
        /// control values in the second byte tell whether the payload is plain or AES-CTR
        /// encrypted.
        /// </summary>
        private const byte frameFlagOctet = 0x7e;
        private const byte frameControlPlain = 0x03;
        private const byte frameControlAesCtr = 0x0b;
        private const byte frameEscapeOctet = 0x7d;
        private const byte frameEscapeModifier = 0x20;

        private readonly IConnection connection;
        /// <summary>
        /// Kept in a field so Stop removes the very same delegate instance that Start added.
        /// </summary>
        private readonly EventHandler<DataReceivedEventArgs> dataReceivedHandler;
        /// <summary>
        /// Parser state survives between calls of DataRx, so one frame may span several
        /// DataReceived chunks.
        /// </summary>
        private ReceiveStates receiveState;
        private readonly byte[] receiveBuffer;
        /// <summary>
        /// Count of unescaped bytes stored for the current frame: SAPI, control byte, payload and,
        /// once the frame ends, the CRC.
        /// </summary>
        private int receiveLength;


        /// <summary />
        public event EventHandler<FrameReceivedEventArgs> FrameReceived
        {
            // Subscribers are stored in the private event field; the raising code reads that field
            // and checks it for null.
            add
            {
                this.frameReceived = (EventHandler<FrameReceivedEventArgs>)Delegate.Combine(this.frameReceived, value);
            }

            remove
            {
                this.frameReceived = (EventHandler<FrameReceivedEventArgs>)Delegate.Remove(this.frameReceived, value);
            }
        }
        private event EventHandler<FrameReceivedEventArgs> frameReceived;


        /// <summary />
        public event EventHandler<FrameTransmitedEventArgs> FrameTransmited
        {
            add
            {
                this.frameTransmited = (EventHandler<FrameTransmitedEventArgs>)Delegate.Combine(this.frameTransmited, value);
            }

            remove
            {
                this.frameTransmited = (EventHandler<FrameTransmitedEventArgs>)Delegate.Remove(this.frameTransmited, value);
            }
        }
        private event EventHandler<FrameTransmitedEventArgs> frameTransmited;


        /// <summary />
        /// <param name="connection">IConnection instance.</param>
        public Protocol(IConnection connection)
        {
            this.connection = connection;
            this.dataReceivedHandler = OnReceiveData;
            this.receiveBuffer = new byte[frameSizeMax];
        }


        /// <summary />
        public void Start()
        {
            // Resetting here keeps leftovers from an earlier run out of the next frame; bytes
            // before the first flag are ignored.
            this.receiveState = ReceiveStates.Init;
            this.receiveLength = 0;
            this.connection.DataReceived += this.dataReceivedHandler;
        }


        /// <summary />
        public void Stop()
        {
            this.connection.DataReceived -= this.dataReceivedHandler;
        }


        /// <summary />
        /// <param name="frame"/>
        /// <exception cref="NotSupportedException">Thrown for unsupported frames.</exception>
        public void TransmitFrame(IProtocolFrame frame)
        {
            // Only SciFrame frames pass; the cast below relies on this check.
            if (frame.GetProtocolType() != this.GetProtocolType())
            {
                throw new ProtocolTypeException($"Protocol implementation for '{this.GetProtocolType()}' may not transmit a frame of '{frame.GetProtocolType()}'");
            }

            ProtocolFrame sciframe = (ProtocolFrame)frame;

            // Unescaped body: SAPI, control byte, then the payload copied from the frame's own
            // offset.
            byte[] buffer = new byte[sciframe.Count + 2];
            buffer[0] = (byte)sciframe.Sapi;
            buffer[1] = sciframe.IsEncrypted ? frameControlAesCtr : frameControlPlain;
            System.Array.Copy(sciframe.Buffer, sciframe.Offset, buffer, 2, sciframe.Count);

            byte[] escapedFrame = new byte[buffer.Length * 2 + 3];
            int length = 0;

            // Opening flag; inside the loop, any byte equal to the flag or escape octet is sent as
            // 0x7d followed by the byte XORed with 0x20.
            escapedFrame[length++] = frameFlagOctet;

            for (int i = 0; i < buffer.Length; i++)
            {
                byte b = buffer[i];

                if ((b == frameFlagOctet) ||
                    (b == frameEscapeOctet))
                {
                    escapedFrame[length++] = frameEscapeOctet;
                    b ^= frameEscapeModifier;
                }

                escapedFrame[length++] = b;
            }

            // The CRC covers the unescaped body, not the stuffed bytes, and is itself escaped when
            // it equals a framing octet.
            byte crc = Crc.Calculate(Crc8.DallasMaxim, buffer, 0, buffer.Length);

            if ((crc == frameFlagOctet) ||
                (crc == frameEscapeOctet))
            {
                escapedFrame[length++] = frameEscapeOctet;
                crc ^= frameEscapeModifier;
            }

            escapedFrame[length++] = crc;
            escapedFrame[length++] = frameFlagOctet;

            // FrameTransmited is raised only after the bytes are handed to the connection. A
            // handler exception is logged and rethrown, so the caller sees it even though the data
            // has already gone out.
            this.connection.TransmitData(escapedFrame, 0, length);

            if (this.frameTransmited != null)
            {
                try
                {
                    this.frameTransmited(this, new FrameTransmitedEventArgs(frame));
                }
                catch (Exception exception)
                {
                    log.Warn("Exception in frame transmited handler.", exception);
                    throw;
                }
            }
        }


        /// <summary />
        /// <returns/>
        public ProtocolType GetProtocolType()
        {
            return ProtocolType.SciFrame;
        }


        /// <summary>
        /// Walks each received byte once. In Init every byte but the flag is dropped, and the flag
        /// moves the parser to Data. In Data bytes are stored, and the escape octet switches to
        /// Escape, where the next byte is XORed with 0x20 before it is stored. A flag in Data ends
        /// the frame. An overflow switches to Abort, which drops bytes until the next flag.
        /// </summary>
        private void DataRx(byte[] buffer, int offset, int count)
        {
            for (int i = 0; i < count; i++)
            {
                byte byteRx = buffer[offset + i];

                switch (byteRx)
                {
                case frameEscapeOctet:
                    // An escape octet outside Data falls to the default branch. In Escape it is
                    // stored unescaped as 0x5d; in Init or Abort it is dropped.
                    if (this.receiveState == ReceiveStates.Data)
                    {
                        this.receiveState = ReceiveStates.Escape;
                    }
                    else
                    {
                        goto default;
                    }
                    break;

                case frameFlagOctet:
                    switch (this.receiveState)
                    {
                    case ReceiveStates.Init:
                        this.receiveState = ReceiveStates.Data;
                        break;

                    case ReceiveStates.Data:
                        // Minimum lengths include the trailing CRC: a plain frame needs SAPI,
                        // control and CRC (three bytes), and an encrypted one needs five. Shorter
                        // frames, and frames with any other control value, are dropped silently.
                        if (((this.receiveLength >= 3) && (this.receiveBuffer[1] == frameControlPlain)) ||
                            ((this.receiveLength >= 5 /* at least 2 bytes compressed data */) && (this.receiveBuffer[1] == frameControlAesCtr)))
                        {
                            // Example: stored bytes 01 03 AA followed by a last byte c give length
                            // 4. The CRC-8 of 01 03 AA must equal c. On a match the frame carries
                            // SAPI 1 and the one payload byte AA, at offset 2 with count 4 − 3 =
                            // 1.
                            byte crcLocal = Crc.Calculate(Crc8.DallasMaxim, this.receiveBuffer, 0, this.receiveLength - 1);
                            byte crcRemote = this.receiveBuffer[this.receiveLength - 1];

                            if ((crcLocal == crcRemote) &&
                                (this.frameReceived != null))
                            {
                                try
                                {
                                    // ProtocolFrame copies the payload, so reusing receiveBuffer
                                    // for the next frame leaves what handlers received unchanged.
                                    // Handler exceptions are logged and swallowed, so parsing
                                    // continues.
                                    this.frameReceived(this, new FrameReceivedEventArgs(new ProtocolFrame((SAPI)this.receiveBuffer[0], this.receiveBuffer, 2, this.receiveLength - 3, this.receiveBuffer[1] == frameControlAesCtr)));
                                }
                                catch (Exception e)
                                {
                                    log.Warn("Exception in frame received handler.", e);
                                }
                            }
                        }
                        // Length resets whether or not the frame was valid, and the state stays
                        // Data, so this closing flag also opens the next frame.
                        this.receiveLength = 0;
                        break;

                    case ReceiveStates.Escape:
                    case ReceiveStates.Abort:
                        // A flag that arrives after an escape, or after an overflow,
                        // resynchronises the parser to the start of a new frame without delivering
                        // anything; the bytes of the broken frame are dropped.
                        this.receiveState = ReceiveStates.Data;
                        this.receiveLength = 0;
                        break;

                    default:
                        break;
                    }
                    break;

                default:
                    switch (this.receiveState)
                    {
                    case ReceiveStates.Data:
                        // nothing to do
                        break;

                    case ReceiveStates.Escape:
                        byteRx = (byte)(byteRx ^ frameEscapeModifier);
                        this.receiveState = ReceiveStates.Data;
                        break;

                    default:
                        // In Init or Abort, non-flag bytes are skipped without touching the
                        // buffer.
                        continue;
                    }

                    // When the buffer is full, the partial frame is discarded, and Abort ignores
                    // further bytes until the next flag.
                    if (this.receiveLength >= this.receiveBuffer.Length)
                    {
                        this.receiveLength = 0;
                        this.receiveState = ReceiveStates.Abort;
                    }
                    else
                    {
                        this.receiveBuffer[this.receiveLength++] = byteRx;
                    }
                    break;
                }
            }
        }


        /// <summary>
        /// Bridges the connection's event to DataRx with the chunk's buffer, offset and count.
        /// </summary>
        private void OnReceiveData(object sender, DataReceivedEventArgs e)
        {
            this.DataRx(e.Buffer, e.Offset, e.Count);
        }


        /// <summary />
        public void Dispose()
        {
            this.Stop();
        }

        /// <summary>
        /// Init waits for a first flag, Data collects bytes, Escape records that the previous byte
        /// was 0x7d, and Abort discards an overflowed frame until a flag.
        /// </summary>
        private enum ReceiveStates
        {
            Init,
            Data,
            Escape,
            Abort,
        }
    }
}
