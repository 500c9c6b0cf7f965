using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    /// <summary>
    /// Reads the supported languages as length-prefixed ASCII text (subcommand
    /// <see cref="COMMAND_LANGUAGE_LIST"/> on SAPI.MSM), a comma-separated list of abbreviations
    /// such as "GER,ENG,FRE".
    /// </summary>
    public class CommandLanguageList : Command
    {
        public const byte COMMAND_LANGUAGE_LIST = 0x02;

        private string languageList;

        public string LanguageList
        {
            get { return this.languageList; }
        }


        protected override Result Send()
        {
            var buffer = new byte[1];
            buffer[0] = COMMAND_LANGUAGE_LIST;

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

            if (protocolFrame.Buffer[protocolFrame.Offset] != COMMAND_LANGUAGE_LIST)
            {
                return Result.None;
            }

            // Byte 1 holds the text length n, so the frame needs at least 2 + n bytes.
            if (protocolFrame.Count < 2 + protocolFrame.Buffer[protocolFrame.Offset + 1])
            {
                return Result.DataInvalid;
            }

            languageList = System.Text.Encoding.ASCII.GetString(protocolFrame.Buffer, protocolFrame.Offset + 2, protocolFrame.Buffer[protocolFrame.Offset + 1]);

            return Result.Success;
        }
    }
}
