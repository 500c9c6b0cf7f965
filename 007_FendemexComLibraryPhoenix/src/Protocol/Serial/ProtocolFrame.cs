namespace Fendemex.ComLibrary.Phoenix.Protocol.Serial
{
    using System;


    /// <summary />
    public class ProtocolFrame : IProtocolFrame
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


        /// <summary />
        /// <param name="buffer">Buffer containing data.</param>
        /// <param name="offset">Offset into buffer.</param>
        /// <param name="count">Bytes to read from buffer.</param>
        public ProtocolFrame(byte[] buffer, int offset, int count)
        {
            this.Buffer = new byte[count];
            this.Offset = 0;
            this.Count = count;
            // The data is copied so the frame does not depend on the driver's receive buffer,
            // which may be reused.
            Array.Copy(buffer, offset, this.Buffer, this.Offset, count);
        }


        /// <summary />
        /// <returns/>
        public ProtocolType GetProtocolType()
        {
            return ProtocolType.Serial;
        }


        /// <summary />
        /// <param name="session">The current session data.</param>
        /// <returns/>
        public IProtocolFrame Decrypt(SessionData session)
        {
            throw new NotSupportedException($"Encryption not supported by {this.GetProtocolType()} protocol.");
        }


        /// <summary />
        /// <param name="session">The current session data.</param>
        /// <returns/>
        public IProtocolFrame Encrypt(SessionData session)
        {
            // Raw frames have no encryption, so both directions always throw.
            throw new NotSupportedException($"Encryption not supported by {this.GetProtocolType()} protocol.");
        }
    }
}
