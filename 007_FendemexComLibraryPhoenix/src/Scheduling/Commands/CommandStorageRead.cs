/*
 * Reads one range of a storage block with a single SAPI.NVM request and copies the returned bytes
 * into a caller's buffer. Send writes the command byte followed by the block, offset and length as
 * big-endian 16-bit values. ReceiveFrame accepts only a response that echoes those three values,
 * and on success it copies the data that follows the result byte.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    public class CommandStorageRead : CommandStorage
    {
        private readonly int sourceBlock;
        private readonly int sourceOffset;
        private readonly int sourceLength;
        private readonly byte[] destinationBuffer;
        private readonly int destinationOffset;

        public CommandStorageRead(
            int sourceBlock,
            int sourceOffset,
            byte[] destinationBuffer,
            int destinationOffset,
            int sourceLength) : base(Options.Encrypt)
        {
            // Both checks run before anything is stored, so the range from destinationOffset for
            // sourceLength bytes fits the buffer when the data is copied later.
            if (destinationBuffer == null)
            {
                throw new ArgumentNullException("destinationBuffer");
            }

            if (destinationBuffer.Length < (destinationOffset + sourceLength))
            {
                throw new ArgumentOutOfRangeException("destinationBuffer", "Buffer is too short");
            }

            this.sourceBlock = sourceBlock;
            this.sourceOffset = sourceOffset;
            this.destinationBuffer = destinationBuffer;
            this.destinationOffset = destinationOffset;
            this.sourceLength = sourceLength;
        }

        protected override Result Send()
        {
            // Seven bytes: the command at 0, the block at 1, the offset at 3 and the length at 5.
            var buffer = new byte[7];
            buffer[0] = COMMAND_READ; // type read
            BufferAccess.WriteUInt16BigEndian((ushort)this.sourceBlock, buffer, 1);
            BufferAccess.WriteUInt16BigEndian((ushort)this.sourceOffset, buffer, 3);
            BufferAccess.WriteUInt16BigEndian((ushort)this.sourceLength, buffer, 5);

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
            if (nvmFrame.Buffer[nvmFrame.Offset] != COMMAND_READ)
            {
                return Result.None;
            }
            // The echo and the result byte take 8 bytes. Fewer means the response is not complete
            // yet.
            if (nvmFrame.Count < 8)
            {
                return Result.DataIncomplete;
            }

            var result = ConvertResult(nvmFrame.Buffer[nvmFrame.Offset + 7]);
            var reportedBlock = BufferAccess.ReadUInt16BigEndian(nvmFrame.Buffer, nvmFrame.Offset + 1);
            var reportedBlockOffset = BufferAccess.ReadUInt16BigEndian(nvmFrame.Buffer, nvmFrame.Offset + 3);
            var reportedBlockLength = BufferAccess.ReadUInt16BigEndian(nvmFrame.Buffer, nvmFrame.Offset + 5);

            // A response for a different block, offset or length is not taken as this command's
            // response and returns Result.None.
            if ((reportedBlock != this.sourceBlock) || (reportedBlockOffset != this.sourceOffset) ||
                (reportedBlockLength != this.sourceLength))
            {
                return Result.None;
            }

            // A failure code is returned before the data length is checked, so a failed response
            // needs no data bytes.
            if (result != Result.Success)
            {
                return result;
            }

            // The data starts at index 8, so reading 16 bytes needs a Count of at least 24.
            if (nvmFrame.Count < (8 + reportedBlockLength))
            {
                return Result.DataIncomplete;
            }

            // Copies exactly sourceLength bytes. Any bytes after them are ignored.
            Array.Copy(
                nvmFrame.Buffer,
                nvmFrame.Offset + 8,
                this.destinationBuffer,
                this.destinationOffset,
                this.sourceLength);

            return Result.Success;
        }
    }
}
