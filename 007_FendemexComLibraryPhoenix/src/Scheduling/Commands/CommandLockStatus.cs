/*
 * Queries the lock state over SAPI.COM and turns the confirm into a LockStatus. ReceiveFrame
 * returns None for frames that are not ProtocolFrames on COM echoing subcommand 0x11. It then lets
 * CommandLock.HandleResponse check the length and map the result byte. The flags, attempt count
 * and wait time are decoded only when that mapping gives Success.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;
using Fendemex.ComLibrary.Phoenix.Scheduling.Tasks;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    /// <summary>
    /// Reads the lock status. Confirm: subcommand 0x11, result, flags (<see cref="FLAG_HAS_LOCKKEY"/>,
    /// <see cref="FLAG_LOCKED"/>, <see cref="FLAG_ENHANCED_PROTECTION"/>), remaining authorisation
    /// attempts, and the seconds until the next allowed login as a big-endian 16-bit value.
    /// </summary>
    public class CommandLockStatus : CommandLock
    {
        public const byte FLAG_HAS_LOCKKEY = 0x01;
        public const byte FLAG_LOCKED = 0x02;
        public const byte FLAG_ENHANCED_PROTECTION = 0x04;

        /// <summary>
        /// Subcommand, result, flags, attempts and two wait bytes add up to 1 + 1 + 1 + 1 + 2 = 6,
        /// so offset 5 is the last byte read.
        /// </summary>
        private const int CONFIRM_LENGTH = 0x06;

        public LockStatus LockStatus { get; private set; }

        public CommandLockStatus()
            : base(Options.None)
        {
        }

        protected override Result Send()
        {
            var buffer = new byte[] { COMMAND_LOCK_STATUS };

            return TransmitFrame(new ProtocolFrame(SAPI.COM, buffer, 0, buffer.Length));
        }

        protected override Result ReceiveFrame(IProtocolFrame frame)
        {
            var protocolFrame = frame as ProtocolFrame;

            if ((protocolFrame == null) || (protocolFrame.Sapi != SAPI.COM) || (protocolFrame.Buffer[protocolFrame.Offset] != COMMAND_LOCK_STATUS))
            {
                return Result.None;
            }

            Result result = HandleResponse(protocolFrame, CONFIRM_LENGTH);
            if (result != Result.Success)
            {
                return result;
            }

            byte flags = protocolFrame.Buffer[protocolFrame.Offset + 2];
            // Offsets 4 and 5 form the wait; for example, bytes 0x01 0x2C give 300 seconds.
            int waitSeconds = BufferAccess.ReadUInt16BigEndian(protocolFrame.Buffer, protocolFrame.Offset + 4);

            // A zero wait becomes DateTime.MinValue. Any other wait is added to the local clock at
            // the moment the confirm is processed, so the stored value is an absolute time rather
            // than a countdown.
            this.LockStatus = new LockStatus(
                (flags & FLAG_HAS_LOCKKEY) != 0,
                (flags & FLAG_LOCKED) != 0,
                protocolFrame.Buffer[protocolFrame.Offset + 3],
                (waitSeconds == 0) ? DateTime.MinValue : DateTime.Now.AddSeconds(waitSeconds),
                (flags & FLAG_ENHANCED_PROTECTION) != 0);

            return Result.Success;
        }
    }
}
