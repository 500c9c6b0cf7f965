namespace Fendemex.ComLibrary.Phoenix.Protocol.XModemTransmit
{
    using System;


    /// <summary />
    public class ProtocolFrameData : IProtocolFrame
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
        public byte Id
        {
            get;
            private set;
        }

        /// <summary />
        public byte[] Buffer
        {
            get;
            private set;
        }

        /// <summary />
        public int Offset
        {
            get;
            private set;
        }

        /// <summary />
        public int Count
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance data frame.
        /// </summary>
        /// <param name="id">Frame id.</param>
        /// <param name="buffer">Contains data to be sent.</param>
        /// <param name="offset">Read offset into buffer.</param>
        /// <param name="count">Bytes to be sent. Valid values are 128 and 1024.</param>
        public ProtocolFrameData(byte id, byte[] buffer, int offset, int count)
        {
            // Only the two block sizes are accepted; any other count throws before any property is
            // set, so a half-built frame never exists.
            switch (count)
            {
            case 128:
            case 1024:
                this.Id = id;
                // The data is copied into a new array of exactly count bytes, so Offset is always
                // 0 and later changes to the caller's buffer do not reach the frame.
                this.Buffer = new byte[count];
                this.Offset = 0;
                this.Count = count;
                Array.Copy(buffer, offset, this.Buffer, this.Offset, count);
                break;

            default:
                throw new ArgumentException("Only data sizes of 128 or 1024 bytes are supported", "count");
            }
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
            throw new NotSupportedException($"Encryption not supported by {this.GetProtocolType()} protocol.");
        }


        /// <summary />
        /// <param name="session"/>
        /// <returns/>
        public IProtocolFrame Encrypt(SessionData session)
        {
            // Encryption is not part of this protocol; both directions throw.
            throw new NotSupportedException($"Encryption not supported by {this.GetProtocolType()} protocol.");
        }
    }
}
