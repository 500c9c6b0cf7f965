/*
 * Asks for the number of storage blocks with a one-byte 0x10 request on SAPI.NVM. It exposes the
 * answer as Count, which is 0 until a reply is accepted.
 */
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    public class CommandStorageBlockNumber : Command
    {
        private ushort count;

        public ushort Count
        {
            get
            {
                return this.count;
            }
        }

        protected override Result Send()
        {
            var buffer = new byte[1];
            buffer[0] = 0x10;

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

            if (protocolFrame.Buffer[protocolFrame.Offset] != 0x10)
            {
                return Result.None;
            }

            // The reply needs the command byte plus a big-endian 16-bit count at bytes 1 and 2. A
            // shorter reply gives DataIncomplete and leaves Count unchanged.
            if (protocolFrame.Count < 0x03)
            {
                return Result.DataIncomplete;
            }

            this.count = BufferAccess.ReadUInt16BigEndian(protocolFrame.Buffer, protocolFrame.Offset + 0x01);

            return Result.Success;
        }
    }
}
