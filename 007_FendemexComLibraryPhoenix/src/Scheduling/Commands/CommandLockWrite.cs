/*
 * Builds and matches a lock-write exchange. The constructor checks and keeps a 20-byte key and a
 * flags byte. Send packs both behind the COMMAND_LOCK_WRITE byte into one frame on SAPI.COM.
 * ReceiveFrame accepts only a plain ProtocolFrame on that SAPI whose first byte echoes the
 * command, then passes it to the base HandleResponse.
 */
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    public class CommandLockWrite : CommandLock
    {
        private readonly byte[] newLockKey;
        private readonly byte newFlags;

        public CommandLockWrite(byte[] newLockKey, byte newFlags)
            : base(Options.Encrypt)
        {
            if (newLockKey == null)
                throw new System.ArgumentNullException("newLockKey");

            if (newLockKey.Length != 20)
                throw new System.ArgumentException("Lock key must be exactly " + 20 + " bytes.", "newLockKey");

            // The caller's array is kept by reference, not copied, so changes the caller makes to
            // it before Send reach the frame.
            this.newLockKey = newLockKey;
            this.newFlags = newFlags;
        }

        protected override Result Send()
        {
            // Frame layout is the command at byte 0, the key in bytes 1 to 20, and the flags at
            // byte 21.
            var buffer = new byte[22];
            buffer[0] = COMMAND_LOCK_WRITE;
            System.Array.Copy(newLockKey, 0, buffer, 1, 20);
            buffer[21] = newFlags;

            return TransmitFrame(new ProtocolFrame(SAPI.COM, buffer, 0, buffer.Length));
        }

        protected override Result ReceiveFrame(IProtocolFrame frame)
        {
            // The types are compared exactly, so even a subclass of ProtocolFrame is answered with
            // Result.None.
            if (frame.GetType() != typeof(ProtocolFrame))
            {
                return Result.None;
            }

            var protocolFrame = (ProtocolFrame)frame;

            if (protocolFrame.Sapi != SAPI.COM)
            {
                return Result.None;
            }

            if (protocolFrame.Buffer[protocolFrame.Offset] != COMMAND_LOCK_WRITE)
            {
                return Result.None;
            }

            return HandleResponse(protocolFrame, 2);
        }
    }
}
