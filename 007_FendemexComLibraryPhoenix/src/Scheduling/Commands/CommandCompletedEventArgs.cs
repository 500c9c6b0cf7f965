using System;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    /// <summary>
    /// Carries the result with which a command completed.
    /// </summary>
    public class CommandCompletedEventArgs : EventArgs
    {
        public Result Result { get; private set; }

        public CommandCompletedEventArgs(Result result)
        {
            this.Result = result;
        }
    }
}
