using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    /// <summary>
    /// Reads the supported font sizes as a byte array that is length-prefixed on the wire
    /// (subcommand <see cref="COMMAND_FONT_LIST"/> on SAPI.MSM).
    /// </summary>
    public class CommandFontList : Command
    {
        public const byte COMMAND_FONT_LIST = 0x03;

        private byte[] fontList;

        public byte[] FontList
        {
            get { return this.fontList; }
        }


        protected override Result Send()
        {
            var buffer = new byte[1];
            buffer[0] = COMMAND_FONT_LIST;

            return TransmitFrame(new ProtocolFrame(SAPI.MSM, buffer, 0, buffer.Length));
        }

        protected override Result ReceiveFrame(IProtocolFrame frame)
        {
            if (frame.GetType() != typeof(ProtocolFrame))
            {
                return Result.None;
            }

            var protocolFrame = (ProtocolFrame)frame;

            if (protocolFrame.Sapi != SAPI.MSM)
            {
                return Result.None;
            }

            if (protocolFrame.Buffer[protocolFrame.Offset] != COMMAND_FONT_LIST)
            {
                return Result.None;
            }

            // Byte 1 holds the entry count n, so the frame needs at least 2 + n bytes.
            if (protocolFrame.Count < 2 + protocolFrame.Buffer[protocolFrame.Offset + 1])
            {
                return Result.DataInvalid;
            }

            fontList = new byte[protocolFrame.Buffer[protocolFrame.Offset + 1]];
            System.Array.Copy(protocolFrame.Buffer, protocolFrame.Offset + 2, fontList, 0, fontList.Length);

            return Result.Success;
        }
    }
}
