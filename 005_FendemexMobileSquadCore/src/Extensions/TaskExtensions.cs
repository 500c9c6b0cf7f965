/*
 * Task helpers for logging faults, timing out waits, checking completion and passing work to a
 * background runner.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Splat;

namespace Fendemex.Mobile.Squad.Core.Extensions
{
    public static class TaskExtensions
    {
        public static void WithErrorReporting(this Task task)
        {
            // Faults are reported as warnings; the continuation is not returned, so callers cannot
            // await it.
            task.ContinueWith(t =>
            {
                if (t.IsFaulted)
                    Logs.Telemetry.Report(t.Exception, Logs.SeverityLevel.Warning);
            }, TaskScheduler.Default);
        }

        public static async Task<TResult> WithTimeout<TResult>(this Task<TResult> task, TimeSpan timeout, CancellationTokenSource tokenSource = null)
        {
            // On timeout the task keeps running; the optional token source is cancelled so
            // cooperative work can stop.
            if (await Task.WhenAny(task, Task.Delay(timeout)).ConfigureAwait(false) != task)
            {
                tokenSource?.Cancel();

                throw new TimeoutException();
            }

            return await task.ConfigureAwait(false);
        }

        public static bool HasResult<TResult>(this Task<TResult> task)
        {
            // Faulted and cancelled tasks both give false.
            return task.Status == TaskStatus.RanToCompletion;
        }

        public static Task AsBackgroundTask(this Task task)
        {
            // The runner is looked up on each call and must be registered before first use.
            var backgroundTask = Locator.Current.GetService<IBackgroundTask>();
            return backgroundTask.RunAsync(task);
        }
    }
}
