// Stand-in for Arendi.BleLibrary.Local.ICentral: the phone's side of Bluetooth LE.
using System;
using Arendi.BleLibrary.Remote;

namespace Arendi.BleLibrary.Local
{
    public interface ICentral
    {
        BluetoothState BluetoothState { get; }

        event EventHandler<CentralStateChangedEventArgs> BluetoothStateChanged;

        Adapter Adapter { get; }

        /// <summary>
        /// Gives a peripheral for a known UUID without scanning; it connects once the device is
        /// reachable.
        /// </summary>
        IPeripheral CreatePeripheralByUuid(Uuid uuid, string name);
    }
}
