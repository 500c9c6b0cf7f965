/*
 * Holds one update packet as its id and a private copy of its data bytes; the protocol adds the
 * length and checksum on the wire. It is never encrypted, and both encryption methods throw
 * NotSupportedException.
 */
namespace Fendemex.ComLibrary.Phoenix.Protocol.UpdateFrame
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
        public FrameId Id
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
        /// Copies count bytes starting at offset, so Offset is always 0 and the frame shares no
        /// storage with the receive buffer.
        /// </summary>
        public ProtocolFrame(FrameId id, byte[] buffer, int offset, int count)
        {
            this.Id = id;
            this.Buffer = new byte[count];
            this.Offset = 0;
            this.Count = count;
            Array.Copy(buffer, offset, this.Buffer, this.Offset, count);
        }


        /// <summary />
        /// <returns/>
        public ProtocolType GetProtocolType()
        {
            return ProtocolType.UpdateFrame;
        }


        /// <summary>
        /// Always throws; these payloads have no encrypted form.
        /// </summary>
        public IProtocolFrame Decrypt(SessionData session)
        {
            throw new NotSupportedException($"Encryption not supported by {this.GetProtocolType()} protocol.");
        }


        public IProtocolFrame Encrypt(SessionData session)
        {
            throw new NotSupportedException($"Encryption not supported by {this.GetProtocolType()} protocol.");
        }
    }
}
