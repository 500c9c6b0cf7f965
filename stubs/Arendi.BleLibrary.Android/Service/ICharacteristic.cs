// Stand-in for Arendi.BleLibrary.Service.ICharacteristic: one GATT characteristic of a connected
// device.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Arendi.BleLibrary.Service
{
    public interface ICharacteristic
    {
        /// <summary>
        /// Raised for each notification while notifications are on, in the order the device sent
        /// them, on a thread of the library.
        /// </summary>
        event EventHandler<NotificationReceivedEventArgs> NotificationReceived;

        Task<byte[]> ReadDataAsync(int timeout, CancellationToken cancellationToken);

        /// <summary>
        /// Writes one value; an empty value is allowed.
        /// </summary>
        Task WriteDataAsync(byte[] data);

        Task ChangeNotificationAsync(bool enable, CancellationToken cancellationToken = default(CancellationToken));
    }
}
