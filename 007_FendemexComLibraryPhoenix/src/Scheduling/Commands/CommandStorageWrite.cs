/*
 * Writes one range from a caller's buffer into a storage block with a single SAPI.NVM request,
 * then reads the returned status. The request is the command byte, the block, offset and length as
 * big-endian 16-bit values, and then the data. The response echoes the three values and adds a
 * result byte.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    public class CommandStorageWrite : CommandStorage
    {
        private readonly byte[] sourceBuffer;
        private readonly int sourceOffset;
        private readonly int destinationBlock;
        private readonly int destinationOffset;
        private readonly int destinationLength;

        public CommandStorageWrite(
            byte[] sourceBuffer,
            int sourceOffset,
            int destinationBlock,
            int destinationOffset,
            int destinationLength) : base(Options.Encrypt)
        {
            if (sourceBuffer == null)
            {
                throw new ArgumentNullException("sourceBuffer");
            }

            // Ensures sourceBuffer holds destinationLength bytes starting at sourceOffset, which
            // Send copies into the request.
            if (sourceBuffer.Length < (sourceOffset + destinationLength))
            {
                throw new ArgumentOutOfRangeException("sourceBuffer", "Buffer is too short");
            }

            this.sourceBuffer = sourceBuffer;
            this.sourceOffset = sourceOffset;
            this.destinationBlock = destinationBlock;
            this.destinationOffset = destinationOffset;
            this.destinationLength = destinationLength;
        }

        protected override Result Send()
        {
            // Seven header bytes plus the data, so writing 10 bytes makes a 17-byte request.
            var buffer = new byte[7 + this.destinationLength];
            buffer[0] = COMMAND_WRITE; // type write
            BufferAccess.WriteUInt16BigEndian((ushort)this.destinationBlock, buffer, 1);
            BufferAccess.WriteUInt16BigEndian((ushort)this.destinationOffset, buffer, 3);
            BufferAccess.WriteUInt16BigEndian((ushort)this.destinationLength, buffer, 5);

            Array.Copy(this.sourceBuffer, this.sourceOffset, buffer, 7, this.destinationLength);

            var frame = new ProtocolFrame(SAPI.NVM, buffer, 0, buffer.Length);
            return TransmitFrame(frame);
        }

        protected override Result ReceiveFrame(IProtocolFrame frame)
        {
            if (frame.GetType() != typeof(ProtocolFrame))
            {
                return Result.None;
            }

            var nvmFrame = (ProtocolFrame)frame;
            if (nvmFrame.Sapi != SAPI.NVM)
            {
                return Result.None;
            }
            if (nvmFrame.Buffer[nvmFrame.Offset] != COMMAND_WRITE)
            {
                return Result.None;
            }
            // The result byte sits at index 7, so at least 8 bytes are needed.
            if (nvmFrame.Count < 8)
            {
                return Result.DataIncomplete;
            }

            var result = ConvertResult(nvmFrame.Buffer[nvmFrame.Offset + 7]);
            var replyBlock = BufferAccess.ReadUInt16BigEndian(nvmFrame.Buffer, nvmFrame.Offset + 1);
            var replyBlockOffset = BufferAccess.ReadUInt16BigEndian(nvmFrame.Buffer, nvmFrame.Offset + 3);
            var replyBlockLength = BufferAccess.ReadUInt16BigEndian(nvmFrame.Buffer, nvmFrame.Offset + 5);

            // A block value of 0xFFFF skips the echo comparison, so such a response is accepted
            // whatever offset and length it reports.
            if (replyBlock != 0xffff)
            {
                if ((replyBlock != this.destinationBlock) || (replyBlockOffset != this.destinationOffset) ||
                    (replyBlockLength != this.destinationLength))
                {
                    return Result.None;
                }
            }

            // The result code is returned as it is, whether success or failure. No data is taken
            // from a write response.
            return result;
        }
    }
}
