/*
 * Reads the definition of one storage block by index. Send puts command byte 0x11 and the index as
 * a big-endian 16-bit value on SAPI.NVM. ReceiveFrame fills Id, Size, Version and Flags from a
 * matching reply; until a reply is accepted they keep their default of 0.
 */
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    public class CommandStorageBlockDefinition : Command
    {
        private int blockIndex;
        private int id;
        private int size;
        private byte version;
        private byte flags;

        public int Id
        {
            get
            {
                return this.id;
            }
        }

        public int Size
        {
            get
            {
                return this.size;
            }
        }

        public byte Version
        {
            get
            {
                return this.version;
            }
        }

        public byte Flags
        {
            get
            {
                return this.flags;
            }
        }

        /// <summary>
        /// The index arrives as a ushort and is stored in an int, so the cast back to ushort in
        /// Send loses nothing.
        /// </summary>
        public CommandStorageBlockDefinition( ushort blockIndex)
        {
            this.blockIndex = blockIndex;
        }

        protected override Result Send()
        {
            var buffer = new byte[3];
            buffer[0] = 0x11;

            // Example: index 0x0203 yields the request 11 02 03.
            BufferAccess.WriteUInt16BigEndian((ushort)this.blockIndex, buffer, 0x01);

            return TransmitFrame(new ProtocolFrame(SAPI.NVM, buffer, 0, buffer.Length));
        }

        protected override Result ReceiveFrame(IProtocolFrame frame)
        {
            if (frame.GetType() != typeof(ProtocolFrame))
            {
                return Result.None;
            }

            var protocolFrame = (ProtocolFrame)frame;

            if (protocolFrame.Sapi != SAPI.NVM)
            {
                return Result.None;
            }

            if (protocolFrame.Buffer[protocolFrame.Offset] != 0x11)
            {
                return Result.None;
            }

            // Seven bytes are needed: the command byte, Id at 1 to 2, Size at 3 to 4, Version at 5
            // and Flags at 6. A shorter reply gives DataIncomplete and leaves the earlier values
            // untouched.
            if (protocolFrame.Count < 0x07)
            {
                return Result.DataIncomplete;
            }

            this.id = BufferAccess.ReadUInt16BigEndian(protocolFrame.Buffer, protocolFrame.Offset + 0x01);
            this.size = BufferAccess.ReadUInt16BigEndian(protocolFrame.Buffer, protocolFrame.Offset + 0x03);
            this.version = protocolFrame.Buffer[protocolFrame.Offset + 0x05];
            this.flags = protocolFrame.Buffer[protocolFrame.Offset + 0x06];

            return Result.Success;
        }
    }
}
