using Fendemex.ComLibrary.Phoenix;
using Fendemex.ComLibrary.Phoenix.Scheduling.Tasks;
using System;

namespace Fendemex.Mobile.Squad.BusinessLogic.Customization
{
    /// <summary>
    /// Carries the non-Success Result of a task so callers can tell failures apart after awaiting.
    /// </summary>
    public class TaskExecutionException : Exception
    {
        public Result Result { get; }

        public TaskExecutionException(Result result) : base($"Task execution failed with result {result}.")
        {
            this.Result = result;
        }
    }
}
