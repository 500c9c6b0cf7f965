/*
 * Contract for reporting the adapter state as the module's own enum, with an event when it
 * changes.
 */
using System;

namespace Fendemex.Mobile.Squad.Bluetooth
{
    public interface IBluetoothManager
	{
		#region - Public Events -

		event EventHandler<BluetoothStateChangedEventArgs> StateChanged;

		#endregion

		#region - Public Properties -

		BluetoothState State { get; }

		#endregion
	}
}
