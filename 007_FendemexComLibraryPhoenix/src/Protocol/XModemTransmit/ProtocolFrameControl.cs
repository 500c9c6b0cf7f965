/*
 * Carries an XModem control signal for the transmit side, identified by Id, with an optional
 * integer error code. Like the other XModem frames it has no payload, IsEncrypted is always false,
 * and both encryption methods throw NotSupportedException.
 */
namespace Fendemex.ComLibrary.Phoenix.Protocol.XModemTransmit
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
        public int ErrorCode
        {
            get;
            private set;
        }

        /// <summary />
        /// <param name="id"/>
        public ProtocolFrameControl(FrameId id)
            : this(id, -1)
        { }

        /// <summary />
        /// <param name="id"/>
        /// <param name="errorCode"/>
        public ProtocolFrameControl(FrameId id, int errorCode)
        {
            // The single-argument constructor passes −1, so ErrorCode is −1 whenever no code was
            // given. Neither value is checked here.
            this.Id = id;
            this.ErrorCode = errorCode;
        }


        /// <summary />
        /// <returns/>
        public ProtocolType GetProtocolType()
        {
            return ProtocolType.XModemTransmit;
        }


        /// <summary />
        /// <param name="session"/>
        /// <returns/>
        public IProtocolFrame Decrypt(SessionData session)
        {
            // Always throws; control frames carry nothing to encrypt or decrypt.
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
