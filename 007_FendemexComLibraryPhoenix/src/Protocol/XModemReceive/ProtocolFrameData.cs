/*
 * Holds one XModem data block: its block number and a private copy of exactly 128 or 1024 data
 * bytes. The receive protocol creates it for blocks whose number and CRC check out.
 * ProtocolFrameError reuses the same constructor for blocks that fail. It is never encrypted, and
 * both encryption methods throw.
 */
namespace Fendemex.ComLibrary.Phoenix.Protocol.XModemReceive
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
        /// <param name="count">Bytes to be sent.</param>
        public ProtocolFrameData(byte id, byte[] buffer, int offset, int count)
        {
            // Any other count throws ArgumentException before a field is set, so a constructed
            // frame always has Count 128 or 1024, Offset 0 and its own buffer. For example, a
            // count of 130 is rejected.
            switch (count)
            {
            case 128:
            case 1024:
                this.Id = id;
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
            return ProtocolType.XModemReceive;
        }


        /// <summary />
        /// <param name="session"/>
        /// <returns/>
        public IProtocolFrame Decrypt(SessionData session)
        {
            // Always throws NotSupportedException; XModem blocks have no encrypted form.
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
