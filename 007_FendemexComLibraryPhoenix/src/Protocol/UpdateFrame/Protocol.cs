/*
 * Sends and receives packets made of an id byte, a length byte, that many data bytes and a
 * one-byte checksum. TransmitFrame builds that layout. DataRx collects incoming bytes across
 * DataReceived chunks until the length byte says the packet is complete, then checks the checksum
 * and raises FrameReceived. A gap of more than one second between chunks discards any partial
 * packet. Start resets the timing and subscribes; Stop and Dispose unsubscribe.
 */
namespace Fendemex.ComLibrary.Phoenix.Protocol.UpdateFrame
{
    using Driver;
    using Log.Slf4Net;
    using System;


    /// <summary />
    public class Protocol : IProtocol
    {
        private static readonly ILog log = LogManager.GetLogger("Fendemex.ComLibrary.Phoenix.Protocol.UpdateFrame.Protocol");
        private readonly IConnection connection;
        private readonly EventHandler<DataReceivedEventArgs> dataReceivedHandler;
        /// <summary>
        /// Longest pause between chunks before a partially received packet is thrown away.
        /// </summary>
        private static readonly TimeSpan FrameTimeout = TimeSpan.FromSeconds(1);
        /// <summary>
        /// 1024 bytes holds the largest packet, 2 + 255 + 1 = 258 bytes, since the length field is
        /// a single byte.
        /// </summary>
        private readonly byte[] receiveBuffer;
        private int receiveLength;
        /// <summary>
        /// Arrival time of the last chunk, used only for the timeout check.
        /// </summary>
        private DateTime receiveTime;


        /// <summary />
        public event EventHandler<FrameReceivedEventArgs> FrameReceived
        {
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
            this.receiveBuffer = new byte[1024];
        }


        /// <summary />
        public void Start()
        {
            // DateTime.MinValue makes the first chunk after Start always count as timed out, so
            // stale bytes from an earlier run are cleared.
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

            ProtocolFrame updateFrame = (ProtocolFrame)frame;
            // Count + 3 bytes: id, length, data, checksum.
            byte[] buffer = new byte[updateFrame.Count + 3];
            buffer[0] = (byte)updateFrame.Id;
            buffer[1] = (byte)updateFrame.Count;
            System.Array.Copy(updateFrame.Buffer, updateFrame.Offset, buffer, 2, updateFrame.Count);
            // The checksum covers id, length and data. Example: id 0x01 with data 0x02 0x03 gives
            // bytes 01 02 02 03, sum 0x08, checksum 0xF7.
            buffer[2 + updateFrame.Count] = CalculateCRC(buffer, 0, updateFrame.Count + 2);

            this.connection.TransmitData(buffer, 0, buffer.GetLength(0));

            // A handler exception is logged and rethrown after the bytes have been sent.
            if (this.frameTransmited != null)
            {
                try
                {
                    this.frameTransmited(this, new FrameTransmitedEventArgs(frame));
                }
                catch (Exception exception)
                {
                    Protocol.log.Warn("Exception in frame transmited handler.", exception);
                    throw;
                }
            }
        }


        /// <summary />
        /// <returns/>
        public ProtocolType GetProtocolType()
        {
            return ProtocolType.UpdateFrame;
        }


        /// <summary />
        private void DataRx(byte[] buffer, int offset, int count)
        {
            // The timeout is checked once per chunk, not per byte, so it never splits bytes within
            // one chunk.
            if (DateTime.UtcNow.Subtract(this.receiveTime) > FrameTimeout)
            {
                this.receiveLength = 0;
            }

            this.receiveTime = DateTime.UtcNow;

            for (int loop = 0; loop < count; loop++)
            {
                byte byteRx = buffer[offset + loop];

                this.receiveBuffer[this.receiveLength++] = byteRx;

                // A packet is complete once at least three bytes are stored and the count reaches
                // id + length byte + data + checksum; with length 0 that is three bytes.
                if ((this.receiveLength >= 3) && (this.receiveLength >= (2 + this.receiveBuffer[1] + 1 /* crc */)))
                {
                    // The byte just received is the checksum. A packet with a wrong checksum is
                    // dropped without notice, and the next byte starts a new packet.
                    if ((CalculateCRC(this.receiveBuffer, 0, 2 + this.receiveBuffer[1]) == byteRx) &&
                        (this.frameReceived != null))
                    {
                        try
                        {
                            // ProtocolFrame copies the data, so later reuse of receiveBuffer does
                            // not affect handlers; handler exceptions are logged and swallowed.
                            this.frameReceived(this, new FrameReceivedEventArgs(new ProtocolFrame((FrameId)this.receiveBuffer[0], this.receiveBuffer, 2, this.receiveBuffer[1])));
                        }
                        catch (Exception e)
                        {
                            log.Warn("Exception in frame received handler.", e);
                        }
                    }

                    // Reset whether or not the packet was delivered.
                    this.receiveLength = 0;
                }
            }
        }


        /// <summary>
        /// Complement of the sum of the length, address and data octets.
        /// </summary>
        private static byte CalculateCRC(byte[] buffer, int offset, int count)
        {
            // The byte sum wraps modulo 256 and is then bitwise complemented, so a zero sum gives
            // 0xFF.
            byte sum = 0;

            for (int i = 0; i < count; ++i)
            {
                sum += buffer[offset + i];
            }

            return (byte)~sum;
        }


        private void OnReceiveData(object sender, DataReceivedEventArgs e)
        {
            this.DataRx(e.Buffer, e.Offset, e.Count);
        }


        /// <summary />
        public void Dispose()
        {
            this.Stop();
        }
    }
}
