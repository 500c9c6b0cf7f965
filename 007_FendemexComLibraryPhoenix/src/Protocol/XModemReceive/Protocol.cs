/*
 * Implements the receiving side of an XModem transfer over an IConnection. TransmitFrame only
 * sends control frames (ready, acknowledge, negative acknowledge, cancel), as a single byte or a
 * run of cancel bytes. DataRx parses incoming bytes with a small state machine. A header byte
 * selects a 128- or 1024-byte block, which is collected with its number, complement and CRC-16.
 * The block is raised as a data frame when it checks out, or as an error frame when it does not.
 * End-of-transmission and three cancel bytes are raised as control frames.
 */
namespace Fendemex.ComLibrary.Phoenix.Protocol.XModemReceive
{
    using System;
    using Auxiliaries;
    using Driver;
    using Log.Slf4Net;


    /// <summary />
    public class Protocol : IProtocol
    {
        private static readonly ILog log = LogManager.GetLogger("Fendemex.ComLibrary.Phoenix.Protocol.XModemReceive.Protocol");
        private static readonly TimeSpan FrameTimeout = TimeSpan.FromSeconds(1);
        /// <summary>
        /// Largest stored block: block number, complement, 1024 data bytes and two CRC bytes come
        /// to 1028.
        /// </summary>
        private const int frameSizeMax = 1029;
        private readonly IConnection connection;
        private readonly EventHandler<DataReceivedEventArgs> dataReceivedHandler;
        /// <summary>
        /// Kept between chunks so a block can arrive over several DataReceived calls.
        /// </summary>
        private ReceiveStates receiveState;
        /// <summary>
        /// Bytes stored for the current block; in Abort it counts cancel bytes instead.
        /// </summary>
        private int receiveLength;
        private DateTime receiveTime;
        private readonly byte[] receiveBuffer;
        /// <summary>
        /// Bytes to collect after the header: 132 for a 128-byte block, 1028 for a 1024-byte block.
        /// </summary>
        private int expectedLenght;


        /// <summary />
        public event EventHandler<FrameReceivedEventArgs> FrameReceived;

        /// <summary />
        public event EventHandler<FrameTransmitedEventArgs> FrameTransmited;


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
            this.receiveTime = DateTime.MinValue;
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
            if (frame.GetProtocolType() != this.GetProtocolType())
            {
                throw new ProtocolTypeException($"Protocol implementation for '{this.GetProtocolType()}' may not transmit a frame of '{frame.GetProtocolType()}'");
            }

            byte[] buffer;

            // Only ProtocolFrameControl can be sent; any other frame is rejected with
            // NotSupportedException.
            if (frame is ProtocolFrameControl)
            {
                buffer = CreateFrameControl(frame as ProtocolFrameControl);
            }
            else
            {
                throw new NotSupportedException($"Frame '{frame.GetType().Name}' not supported for transmission");
            }

            this.connection.TransmitData(buffer, 0, buffer.GetLength(0));

            // The handler runs after the bytes are sent; its exception is logged and rethrown.
            if (this.FrameTransmited != null)
            {
                try
                {
                    this.FrameTransmited(this, new FrameTransmitedEventArgs(frame));
                }
                catch (Exception exception)
                {
                    log.Warn("Exception in frame transmited handler.", exception);
                    throw;
                }
            }
        }


        private static byte[] CreateFrameControl(ProtocolFrameControl frame)
        {
            switch (frame.Id)
            {
            case FrameId.Ready: return new byte[] { 0x43 };
            case FrameId.Ack: return new byte[] { 0x06 };
            case FrameId.Nack: return new byte[] { 0x15 };
            // Cancel goes out as five 0x18 bytes; an unlisted Id throws before anything reaches
            // the connection.
            case FrameId.Can: return new byte[] { 0x18, 0x18, 0x18, 0x18, 0x18 };
            default: throw new NotSupportedException("Only <ready>, <ack>, <nack> and <can> control frames can be transmitted.");
            }
        }


        /// <summary />
        /// <returns/>
        public ProtocolType GetProtocolType()
        {
            return ProtocolType.XModemReceive;
        }


        private void DataRx(byte[] buffer, int offset, int count)
        {
            // A pause of more than one second between chunks drops a half-received block or cancel
            // sequence. Since Start sets receiveTime to DateTime.MinValue, the first chunk always
            // begins in Init.
            if (DateTime.UtcNow.Subtract(this.receiveTime) > FrameTimeout)
            {
                this.receiveState = ReceiveStates.Init;
            }

            this.receiveTime = DateTime.UtcNow;

            for (int loop = 0; loop < count; loop++)
            {
                // Each byte yields at most one frame, and that frame is raised before the next
                // byte is parsed.
                IProtocolFrame frame = null;
                byte byteRx = buffer[offset + loop];

                switch (this.receiveState)
                {
                case ReceiveStates.Init:
                    switch ((FrameId)byteRx)
                    {
                    // In Init, ready bytes and any unknown byte are skipped.
                    case FrameId.Ready:
                        //ignored
                        break;
                    case FrameId.Soh:
                        this.receiveLength = 0;
                        // 128 data bytes, plus two bytes for block number and complement, plus two
                        // for the CRC.
                        this.expectedLenght = 128 + (2 * sizeof(ushort));
                        this.receiveState = ReceiveStates.Data;
                        break;
                    case FrameId.Stx:
                        this.receiveLength = 0;
                        this.expectedLenght = 1024 + (2 * sizeof(ushort));
                        this.receiveState = ReceiveStates.Data;
                        break;
                    case FrameId.Eot:
                        frame = new ProtocolFrameControl(FrameId.Eot);
                        break;
                    // The first cancel byte counts as one; two more consecutive cancel bytes
                    // complete the cancel.
                    case FrameId.Can:
                        this.receiveLength = 1;
                        this.receiveState = ReceiveStates.Abort;
                        break;
                    default:
                        //ignored
                        break;
                    }
                    break;

                case ReceiveStates.Data:
                    this.receiveBuffer[this.receiveLength++] = byteRx;

                    if (this.receiveLength == this.expectedLenght)
                    {
                        byte id = this.receiveBuffer[0];
                        byte index = this.receiveBuffer[1];
                        // The CRC sits big-endian in the last two bytes and covers only the data
                        // bytes from index 2.
                        ushort crc = BufferAccess.ReadUInt16BigEndian(this.receiveBuffer, this.receiveLength - 2);

                        // Block number and complement must match: block 1 arrives as 0x01 0xFE,
                        // and ~0xFE is 0x01. A failed check still yields a frame, a
                        // ProtocolFrameError with the same bytes.
                        if ((id == (byte)~index) && Crc.Calculate(Crc16.XModem, this.receiveBuffer, 2, this.receiveLength - 4) == crc)
                        {
                            // Count is receiveLength − 4, i.e. 128 or 1024, the only sizes the
                            // frame constructor accepts.
                            frame = new ProtocolFrameData(id, this.receiveBuffer, 2, this.receiveLength - 4 /* remove id index and crc */);
                        }
                        else
                        {
                            frame = new ProtocolFrameError(id, this.receiveBuffer, 2, this.receiveLength - 4);
                        }

                        // After a full block, parsing returns to Init to wait for the next header
                        // byte.
                        this.receiveState = ReceiveStates.Init;
                    }
                    break;

                case ReceiveStates.Abort:
                    switch ((FrameId)byteRx)
                    {
                    case FrameId.Can:
                        ++this.receiveLength;

                        // Cancel is reported on the third consecutive cancel byte, since counting
                        // started at 1 in Init.
                        if (this.receiveLength == 3)
                        {
                            frame = new ProtocolFrameControl(FrameId.Can);
                            this.receiveState = ReceiveStates.Init;
                        }
                        break;

                    default:
                        // Any other byte ends the cancel sequence; that byte is dropped, not
                        // reparsed as a header.
                        this.receiveState = ReceiveStates.Init;
                        break;
                    }
                    break;
                }

                if ((frame != null) && (this.FrameReceived != null))
                {
                    try
                    {
                        // Handler exceptions are logged and swallowed, so the rest of the chunk is
                        // still parsed.
                        this.FrameReceived(this, new FrameReceivedEventArgs(frame));
                    }
                    catch (Exception e)
                    {
                        log.Warn("Exception in frame received handler.", e);
                    }
                }
            }
        }


        private void OnReceiveData(object sender, DataReceivedEventArgs e)
        {
            this.DataRx(e.Buffer, e.Offset, e.Count);
        }

        private enum ReceiveStates
        {
            Init,
            Data,
            Abort,
        }
    }
}
