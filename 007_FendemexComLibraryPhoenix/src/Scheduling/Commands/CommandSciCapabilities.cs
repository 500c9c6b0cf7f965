/*
 * Asks the device which SCI features it supports and builds a SciCapabilities from the seven-byte
 * confirm. Frames that are not ProtocolFrames on SAPI.SCI echoing subcommand 0x01 get None, and a
 * matching but short confirm gives DataIncomplete. On success the two payload limits are copied
 * and each known bit of the flags word becomes one Commands property. AreValid is set to true to
 * mark the values as read from the device.
 */
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;
using Fendemex.ComLibrary.Phoenix.Scheduling.Tasks;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    /// <summary>
    /// Queries the SCI capabilities. Request: subcommand 0x01 on SAPI.SCI. Confirm: 0x01, the
    /// request and response payload limits and the command flags, each as a big-endian 16-bit
    /// value.
    /// </summary>
    public class CommandSciCapabilities : Command
    {
        public const byte COMMAND_CAPABILITIES = 0x01;

        /// <summary>
        /// These are bit masks for the 16-bit flags word; bits 0x0400 and above are never tested,
        /// so they are ignored.
        /// </summary>
        public const int FLAG_MMI = 0x0001;
        public const int FLAG_TTS = 0x0002;
        public const int FLAG_NVM_EXTENDED = 0x0004;
        public const int FLAG_SW09 = 0x0008;
        public const int FLAG_PAYLOAD = 0x0010;
        public const int FLAG_FEATURE_FLAG = 0x0020;
        public const int FLAG_ADPCM_AUDIO = 0x0040;
        public const int FLAG_LOCKKEY = 0x0080;
        public const int FLAG_LOCKKEY_CRA = 0x0100;
        public const int FLAG_LOG_EXTENDED = 0x0200;

        /// <summary>
        /// The subcommand echo plus three 16-bit values at offsets 1, 3 and 5 gives 1 + 3 × 2 = 7
        /// bytes.
        /// </summary>
        private const int CONFIRM_LENGTH = 0x07;

        public SciCapabilities Capabilities { get; private set; }

        protected override Result Send()
        {
            var buffer = new byte[] { COMMAND_CAPABILITIES };

            return TransmitFrame(new ProtocolFrame(SAPI.SCI, buffer, 0, buffer.Length));
        }

        protected override Result ReceiveFrame(IProtocolFrame frame)
        {
            var protocolFrame = frame as ProtocolFrame;

            if ((protocolFrame == null) || (protocolFrame.Sapi != SAPI.SCI) || (protocolFrame.Buffer[protocolFrame.Offset] != COMMAND_CAPABILITIES))
            {
                return Result.None;
            }

            if (protocolFrame.Count < CONFIRM_LENGTH)
            {
                return Result.DataIncomplete;
            }

            // For example, flag bytes 0x00 0x81 give 0x0081, which sets CommandsMmi (0x0001) and
            // CommandsLockkey (0x0080) and leaves every other flag false.
            int flags = BufferAccess.ReadUInt16BigEndian(protocolFrame.Buffer, protocolFrame.Offset + 5);

            // A new instance is assigned on each success, so code still holding an earlier
            // Capabilities object does not see the new values.
            this.Capabilities = new SciCapabilities
            {
                AreValid = true,
                PayloadRequest = BufferAccess.ReadUInt16BigEndian(protocolFrame.Buffer, protocolFrame.Offset + 1),
                PayloadResponse = BufferAccess.ReadUInt16BigEndian(protocolFrame.Buffer, protocolFrame.Offset + 3),
                CommandsMmi = (flags & FLAG_MMI) != 0,
                CommandsTts = (flags & FLAG_TTS) != 0,
                CommandsNvmExtended = (flags & FLAG_NVM_EXTENDED) != 0,
                CommandsSW09 = (flags & FLAG_SW09) != 0,
                CommandsPayload = (flags & FLAG_PAYLOAD) != 0,
                CommandsFeatureFlag = (flags & FLAG_FEATURE_FLAG) != 0,
                CommandsAdpcmAudio = (flags & FLAG_ADPCM_AUDIO) != 0,
                CommandsLockkey = (flags & FLAG_LOCKKEY) != 0,
                CommandsLockkeyCra = (flags & FLAG_LOCKKEY_CRA) != 0,
                CommandsLOGExtended = (flags & FLAG_LOG_EXTENDED) != 0,
            };

            return Result.Success;
        }
    }
}
