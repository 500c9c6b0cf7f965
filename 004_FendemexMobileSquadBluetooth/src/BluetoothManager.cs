/*
 * Mirrors the Bluetooth adapter state of the ICentral resolved from the Splat locator, converting
 * each change and raising StateChanged only when the converted state differs from the last one.
 */
using System;
using Arendi.BleLibrary.Local;
using Fendemex.Mobile.Squad.Bluetooth.Extensions;
using Splat;

namespace Fendemex.Mobile.Squad.Bluetooth
{
    public class BluetoothManager : IBluetoothManager
    {
        private BluetoothState state;

        public event EventHandler<BluetoothStateChangedEventArgs> StateChanged;

        public BluetoothState State
        {
            get => this.state;

            private set
            {
                if (this.state != value)
                {
                    this.state = value;
                    this.StateChanged?.Invoke(this, new BluetoothStateChangedEventArgs(value));
                }
            }
        }

        public BluetoothManager()
        {
            var central = Locator.Current.GetService<ICentral>();
            // Writing the field instead of the property sets the starting value without raising
            // StateChanged.
            this.state = central.BluetoothState.Convert();

            central.BluetoothStateChanged += (_, args) => this.State = args.NewStatus.Convert();
        }
    }
}
