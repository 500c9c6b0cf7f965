/*
 * Implements IBackgroundTask by returning the given task unchanged, with no extra Android
 * background handling.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Fendemex.Mobile.Squad.Core;

namespace Fendemex.Mobile.Squad.Android.Services
{
    public class BackgroundTaskService : IBackgroundTask
    {
        public Task RunAsync(Task task)
        {
            return task;
        }
    }
}
