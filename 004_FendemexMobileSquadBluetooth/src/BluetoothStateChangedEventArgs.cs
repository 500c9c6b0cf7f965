/*
 * Event data for a Bluetooth state change, with a ToString meant for logging.
 */
using System;

namespace Fendemex.Mobile.Squad.Bluetooth
{
    public class BluetoothStateChangedEventArgs : EventArgs
    {
        public BluetoothState State { get; }

        public BluetoothStateChangedEventArgs(BluetoothState state)
        {
            this.State = state;
        }

        public override string ToString() => $"State='{this.State}'";
    }
}
