using Fendemex.ComLibrary.Phoenix;
using Fendemex.ComLibrary.Phoenix.Driver;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Scheduling.Tasks;
using System;
using System.Threading.Tasks;

namespace Fendemex.Mobile.Squad.BusinessLogic.Customization
{
    public static class ITaskExtensions
    {
        /// <summary>
        /// Runs the synchronous task on a thread-pool thread so the caller can await it, and turns
        /// any non-Success result into a TaskExecutionException.
        /// </summary>
        public static System.Threading.Tasks.Task ExecuteAsync(this ITask task, IConnection connection)
        {
            if (task == null) throw new ArgumentNullException(nameof(task));
            if (connection == null) throw new ArgumentNullException(nameof(connection));

            return System.Threading.Tasks.Task.Run(() =>
            {
                // Each call builds a new ProtocolHandler around the given connection; null is
                // passed for the parent task and the third argument.
                Result result = task.Execute(null, new ProtocolHandler(connection), null);

                if (result != Result.Success) throw new TaskExecutionException(result);
            });
        }
    }
}
