/*
 * Passes raw bytes between an IConnection and frame subscribers without any framing. TransmitFrame
 * writes a Serial frame's bytes unchanged. Each DataReceived chunk, whatever its size, becomes one
 * frame for FrameReceived. Start subscribes to the connection and Stop or Dispose unsubscribes, so
 * nothing is received before Start.
 */
namespace Fendemex.ComLibrary.Phoenix.Protocol.Serial
{
    using System;
    using Driver;
    using Log.Slf4Net;


    /// <summary />
    public class Protocol : IProtocol
    {
        private static readonly ILog log = LogManager.GetLogger("Fendemex.ComLibrary.Phoenix.Protocol.Serial.Protocol");
        private readonly IConnection connection;
        /// <summary>
        /// Kept in a field so Stop removes the same delegate instance that Start added.
        /// </summary>
        private readonly EventHandler<DataReceivedEventArgs> dataReceivedHandler;


        /// <summary />
        public event EventHandler<FrameReceivedEventArgs> FrameReceived
        {
            // Subscribers live in the private event field; the raising code reads that field
            // directly and checks it for null.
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
            this.dataReceivedHandler = OnReceiveDataHandler;
        }


        /// <summary />
        public void Start()
        {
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
            // Frames of other protocol types are rejected here, before the cast below.
            if (frame.GetProtocolType() != this.GetProtocolType())
            {
                throw new ProtocolTypeException($"Protocol implementation for '{this.GetProtocolType()}' may not transmit a frame of '{frame.GetProtocolType()}'");
            }

            ProtocolFrame crocframe = (ProtocolFrame)frame;
            // No header, checksum or escaping is added; the frame's buffer slice goes out as it
            // is.
            this.connection.TransmitData(crocframe.Buffer, crocframe.Offset, crocframe.Count);

            if (this.frameTransmited != null)
            {
                try
                {
                    // The handler runs after the data has been sent; its exception is logged and
                    // rethrown to the caller of TransmitFrame.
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
            return ProtocolType.Serial;
        }


        private void OnReceiveDataHandler(object sender, DataReceivedEventArgs e)
        {
            if (this.frameReceived != null)
            {
                try
                {
                    // The chunk is copied into a new frame, so the connection's buffer is not
                    // shared with handlers. Chunk boundaries come from the connection alone, so
                    // one message may arrive as several frames. Handler exceptions are logged and
                    // swallowed.
                    this.frameReceived(this, new FrameReceivedEventArgs(new ProtocolFrame(e.Buffer, e.Offset, e.Count)));
                }
                catch (Exception exception)
                {
                    log.Warn("Exception in frame received handler.", exception);
                }
            }
        }


        /// <summary />
        public void Dispose()
        {
            this.Stop();
        }
    }
}
