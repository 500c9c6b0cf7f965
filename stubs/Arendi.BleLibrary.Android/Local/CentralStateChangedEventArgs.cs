// Stand-in for the event data of Arendi.BleLibrary.Local.ICentral.BluetoothStateChanged.
using System;

namespace Arendi.BleLibrary.Local
{
    public class CentralStateChangedEventArgs : EventArgs
    {
        public BluetoothState NewStatus { get; }

        public CentralStateChangedEventArgs(BluetoothState newStatus)
        {
            this.NewStatus = newStatus;
        }
    }
}
