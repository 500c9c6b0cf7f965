/*
 * Declares a service contract whose one operation sends a message item asynchronously.
 */
using System.Threading.Tasks;

namespace Fendemex.Mobile.Squad.Bluetooth.Services.Messaging
{
    public interface IMessagingService : IService
    {
        Task SendMessageAsync(MessageItem message);
    }
}
