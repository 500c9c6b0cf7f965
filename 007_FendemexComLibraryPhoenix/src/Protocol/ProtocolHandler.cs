/*
 * Shares one connection among five protocol implementations and runs only those whose type equals
 * ReceiveProtocol. The constructor builds the list, and every entry uses the same connection.
 * Setting ReceiveProtocol detaches and stops the protocols of the old type, then attaches and
 * starts those of the new one. Frames sent or received by the running protocol are raised again
 * through this handler's own events, and TransmitFrame routes outgoing frames to it. Dispose sets
 * ProtocolType.None, which stops the protocols of the previous type.
 */
using System;
using System.Collections.Generic;
using Fendemex.ComLibrary.Phoenix.Driver;
using Fendemex.Log.Slf4Net;

namespace Fendemex.ComLibrary.Phoenix.Protocol
{
    public class ProtocolHandler : IProtocolHandler, IDisposable
    {
        /// <summary>
        /// Starts as ProtocolType.None. Only protocols reporting this type are subscribed, started
        /// and used by TransmitFrame.
        /// </summary>
        private ProtocolType receiveProtocol;
        private readonly List<IProtocol> protocolList;
        
        private readonly IConnection connection;

        private static readonly ILog log = LogManager.GetLogger(typeof(ProtocolHandler).FullName);

        /// <summary>
        /// Field-like events that the FrameReceived and FrameTransmited accessors below add to and
        /// remove from. The Protocol_On handlers raise them.
        /// </summary>
        public event EventHandler<FrameReceivedEventArgs> frameReceived;
        public event EventHandler<FrameTransmitedEventArgs> frameTransmited;
                
        public event EventHandler<FrameReceivedEventArgs> FrameReceived
        {
            add { this.frameReceived += value; }
            remove { this.frameReceived -= value; }
        }

        public event EventHandler<FrameTransmitedEventArgs> FrameTransmited
        {
            add { this.frameTransmited += value; }
            remove { this.frameTransmited -= value; }
        }
        
        public ProtocolType ReceiveProtocol
        {
            get { return receiveProtocol; }
            set
            {
                // Returning early on an unchanged value keeps the running protocol from being
                // stopped and restarted, and stops its handlers from being attached twice.
                if (value == receiveProtocol)
                {
                    return;
                }

                // Handlers are detached before Stop, so the old protocol raises nothing into this
                // handler while it shuts down or afterwards.
                foreach (IProtocol protocol in this.protocolList)
                {
                    if (protocol.GetProtocolType() == this.receiveProtocol)
                    {
                        protocol.FrameReceived -= this.Protocol_OnFrameReceived;
                        protocol.FrameTransmited -= this.Protocol_OnFrameTransmited;
                        protocol.Stop();
                    }
                }

                this.receiveProtocol = value;

                // Handlers are attached before Start, so frames raised as soon as the protocol
                // starts still reach this handler's subscribers.
                foreach (IProtocol protocol in this.protocolList)
                {
                    if (protocol.GetProtocolType() == this.receiveProtocol)
                    {
                        protocol.FrameReceived += this.Protocol_OnFrameReceived;
                        protocol.FrameTransmited += this.Protocol_OnFrameTransmited;
                        protocol.Start();
                    }
                }
            }
        }

        public IConnection Connection
        {
            get { return this.connection; }
        }


        /// <summary>
        /// Nothing is started here, because receiveProtocol stays None until a caller sets
        /// ReceiveProtocol.
        /// </summary>
        public ProtocolHandler(IConnection connection)
        {
            this.receiveProtocol = ProtocolType.None;
            this.connection = connection;
            
            this.protocolList = new List<IProtocol>();

            this.protocolList.Add(new Serial.Protocol(connection));
            this.protocolList.Add(new SciFrame.Protocol(connection));
            this.protocolList.Add(new UpdateFrame.Protocol(connection));
            this.protocolList.Add(new XModemTransmit.Protocol(connection));
            this.protocolList.Add(new XModemReceive.Protocol(connection));
        }

        /// <summary>
        /// Passes the frame to each protocol whose type is the current ReceiveProtocol. If none
        /// matches, the frame is dropped without an error. Exceptions from the protocol, such as a
        /// type mismatch, reach the caller.
        /// </summary>
        public void TransmitFrame(IProtocolFrame frame)
        {
            foreach (IProtocol protocol in this.protocolList)
            {
                if (protocol.GetProtocolType() == this.receiveProtocol)
                {
                    protocol.TransmitFrame(frame);
                }
            }
        }       


        /// <summary>
        /// Raises the active protocol's received frame again with this handler as the sender. An
        /// exception from a subscriber is logged as a warning and not passed back to the protocol.
        /// </summary>
        private void Protocol_OnFrameReceived(object sender, FrameReceivedEventArgs e)
        {
            if (this.frameReceived != null)
            {
                try
                {
                    this.frameReceived(this, e);
                }
                catch (Exception ex)
                {
                    log.Warn("Exception in receive frame handler.", ex);
                }
            }
        }

        /// <summary>
        /// Does the same for sent frames. Because a failing subscriber is swallowed here, it never
        /// reaches the protocol's TransmitFrame.
        /// </summary>
        private void Protocol_OnFrameTransmited(object sender, FrameTransmitedEventArgs e)
        {
            if (this.frameTransmited != null)
            {
                try
                {
                    this.frameTransmited(this, e);
                }
                catch (Exception ex)
                {
                    log.Warn("Exception in transmit frame handler.", ex);
                }
            }
        }

        #region IDisposable Member

        /// <summary>
        /// Goes through the ReceiveProtocol setter so the protocols of the current type are
        /// detached and stopped. On a handler already at None this does nothing.
        /// </summary>
        public void Dispose()
        {
            this.ReceiveProtocol = ProtocolType.None;
        }

        #endregion
    }
}
