// Stand-in for Arendi.BleLibrary.Local.BluetoothState: the state of the phone's Bluetooth radio.
namespace Arendi.BleLibrary.Local
{
    public enum BluetoothState
    {
        Unknown,
        ResettingInternal,
        ResettingExternal,
        TurningOn,
        TurnedOn,
        TurnedOff,
        LowEnergyNotSupported,
        NotPermitted,
    }
}
