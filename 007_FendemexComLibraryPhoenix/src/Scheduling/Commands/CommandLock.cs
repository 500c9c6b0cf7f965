using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    /// <summary>
    /// Base for the lock commands on SAPI.COM. A confirm is the echoed subcommand, the result byte
    /// and the subcommand's data.
    /// </summary>
    public abstract class CommandLock : Command
    {
        protected const byte COMMAND_LOCK_WRITE = 0x10;
        protected const byte COMMAND_LOCK_STATUS = 0x11;

        protected const int COMMAND_RESULT_OFFSET = 0x01;

        protected const byte RESULT_SUCCESS = 0x00;
        protected const byte RESULT_ERROR = 0x01;
        protected const byte RESULT_ACCESS_DENIED = 0x02;
        protected const byte RESULT_AUTHENTIFICATION_ERROR = 0x03;
        protected const byte RESULT_LOCKED = 0x04;

        protected CommandLock(Options options)
            : base(options)
        {
        }

        /// <summary>
        /// Maps the confirm's result byte (after the subcommand) to a Result. A confirm shorter than
        /// <paramref name="length"/> bytes is DataIncomplete.
        /// </summary>
        protected Result HandleResponse(ProtocolFrame frame, int length)
        {
            if (frame.Count < length)
            {
                return Result.DataIncomplete;
            }

            switch (frame.Buffer[frame.Offset + COMMAND_RESULT_OFFSET])
            {
                case RESULT_SUCCESS:
                    return Result.Success;

                case RESULT_ACCESS_DENIED:
                    return Result.AccessDenied;

                case RESULT_AUTHENTIFICATION_ERROR:
                    return Result.AuthentificationError;

                case RESULT_LOCKED:
                    return Result.Locked;

                default:
                    return Result.Error;
            }
        }
    }
}
