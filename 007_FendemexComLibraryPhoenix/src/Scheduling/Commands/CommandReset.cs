/*
 * Sends a two-byte reset request on SAPI.SSR: a 0x00 command byte followed by the reset type. It
 * reports Success as soon as a plain ProtocolFrame on SAPI.SSR starting with 0x00 arrives, and
 * reads no further reply bytes.
 */
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    public class CommandReset : Command
    {
        /// <summary>
        /// The reset bytes, the same as TaskReset.ResetType Hardreset and Softreset.
        /// </summary>
        public enum ResetType : byte
        {
            Hardware = 0,
            Software = 1,
        }

        private readonly byte resetType;

        /// <summary>
        /// Any byte is accepted, so values other than the two ResetType members go into the frame
        /// unchecked.
        /// </summary>
        public CommandReset(byte resetType)
        {
            this.resetType = resetType;
        }

        /// <summary>
        /// Casts the enum to its byte value, 0 or 1, and reuses the byte constructor.
        /// </summary>
        public CommandReset(ResetType resetType)
            : this((byte)resetType)
        {
        }

        protected override Result Send()
        {
            var buffer = new byte[2];
            buffer[0] = 0x00;
            buffer[1] = this.resetType;

            return TransmitFrame(new ProtocolFrame(SAPI.SSR, buffer, 0, buffer.Length));
        }

        protected override Result ReceiveFrame(IProtocolFrame frame)
        {
            if (frame.GetType() != typeof(ProtocolFrame))
            {
                return Result.None;
            }

            var protocolFrame = (ProtocolFrame)frame;

            if (protocolFrame.Sapi != SAPI.SSR )
            {
                return Result.None;
            }

            if (protocolFrame.Buffer[protocolFrame.Offset] != 0x00)
            {
                return Result.None;
            }

            return Result.Success;
        }
    }
}
