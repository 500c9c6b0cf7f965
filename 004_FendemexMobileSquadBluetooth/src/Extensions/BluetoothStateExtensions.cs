/*
 * Maps the BLE library's adapter state onto the smaller BluetoothState enum, so callers outside
 * this assembly never handle the library type.
 */
using Arendi.BleLibrary.Local;

namespace Fendemex.Mobile.Squad.Bluetooth.Extensions
{
	internal static class BluetoothStateExtensions
    {
        #region - Bluetooth States -
        /// <summary>
        /// Turned-off, resetting and turning-on states count as Off; an unlisted library state
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        internal static BluetoothState Convert(this Arendi.BleLibrary.Local.BluetoothState state)
		{
			switch (state)
			{
				// Unknown stays Unknown and is kept apart from Off, so callers can tell an
				// unreported adapter from one that is not usable.
				case Arendi.BleLibrary.Local.BluetoothState.Unknown:
					return BluetoothState.Unknown;
				case Arendi.BleLibrary.Local.BluetoothState.ResettingInternal:
				case Arendi.BleLibrary.Local.BluetoothState.ResettingExternal:
				case Arendi.BleLibrary.Local.BluetoothState.TurningOn:
				case Arendi.BleLibrary.Local.BluetoothState.TurnedOff:
					return BluetoothState.Off;
				case Arendi.BleLibrary.Local.BluetoothState.TurnedOn:
					return BluetoothState.On;
				case Arendi.BleLibrary.Local.BluetoothState.LowEnergyNotSupported:
					return BluetoothState.NotSupported;
                case Arendi.BleLibrary.Local.BluetoothState.NotPermitted:
                    return BluetoothState.NotPermitted;
				// There is no fallback to Unknown: an unlisted value throws, so each library state
				// that should be accepted needs its own case above.
				default:
					throw new System.ArgumentOutOfRangeException(nameof(state), state, null);
			}
		}
        #endregion
    }
}
