// Stand-in for Arendi.BleLibrary.Remote.IPeripheral: a remote device as the central sees it.
using Arendi.BleLibrary.Local;
using Arendi.BleLibrary.Service;

namespace Arendi.BleLibrary.Remote
{
    public interface IPeripheral
    {
        ICentral Central { get; }

        /// <summary>
        /// A discovered service by its 16-bit or 128-bit UUID text; null when the device lacks it
        /// or its services are not discovered.
        /// </summary>
        GattService FindService(string uuid);
    }
}
