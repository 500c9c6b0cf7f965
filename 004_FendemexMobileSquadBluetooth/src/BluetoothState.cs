namespace Fendemex.Mobile.Squad.Bluetooth
{
    /// <summary>
    /// The library's resetting and turning-on states count as Off here.
    /// </summary>
    public enum BluetoothState
	{
		NotSupported,
        NotPermitted,
		On,
		Off,
		Unknown,
	}
}
