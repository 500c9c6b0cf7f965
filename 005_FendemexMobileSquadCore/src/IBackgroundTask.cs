/*
 * Declares the background runner that AsBackgroundTask resolves and hands tasks to.
 */
using System.Threading.Tasks;
using Fendemex.Mobile.Squad.Core.Extensions;
using Fendemex.Mobile.Squad.Core.Logs;

namespace Fendemex.Mobile.Squad.Core
{
    public interface IBackgroundTask
    {
        Task RunAsync(Task task);
    }
}
