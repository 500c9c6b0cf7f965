using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.Extensions
{
    public static class TaskExtensions
    {
        // Used at places where the task is handed over to the async system (async void functions, ...)
        public static void WithErrorRethrowing(this Task task)
        {
            // Runs after the task ends on any thread; only faults are acted on, and cancellation
            // is ignored.
            task.ContinueWith(t =>
            {
                if (t.IsFaulted)
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Rethrown on the main thread so the AggregateException becomes an
                        // unhandled UI exception rather than being lost.
                        throw t.Exception;
                    });
            });
        }
    }
}
