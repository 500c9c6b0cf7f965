/*
 * Carries a single XModem control signal, identified only by its Id and with no payload. The
 * receive protocol raises it for end-of-transmission and cancel, and its TransmitFrame turns it
 * into bytes. Encryption is not supported, and both methods throw.
 */
namespace Fendemex.ComLibrary.Phoenix.Protocol.XModemReceive
{
    using System;


    /// <summary />
    public class ProtocolFrameControl : IProtocolFrame
    {
        /// <summary />
        public bool IsEncrypted
        {
            get
            {
                return false;
            }
        }

        /// <summary />
        public FrameId Id
        {
            get;
            private set;
        }


        /// <summary />
        /// <param name="id"/>
        public ProtocolFrameControl(FrameId id)
        {
            // The Id is not checked here; TransmitFrame rejects ids it cannot send.
            this.Id = id;
        }


        /// <summary />
        /// <returns/>
        public ProtocolType GetProtocolType()
        {
            return ProtocolType.XModemReceive;
        }


        /// <summary />
        /// <param name="session"/>
        /// <returns/>
        public IProtocolFrame Decrypt(SessionData session)
        {
            throw new NotSupportedException($"Encryption not supported by {this.GetProtocolType()} protocol.");
        }


        /// <summary />
        /// <param name="session"/>
        /// <returns/>
        public IProtocolFrame Encrypt(SessionData session)
        {
            throw new NotSupportedException($"Encryption not supported by {this.GetProtocolType()} protocol.");
        }
    }
}
