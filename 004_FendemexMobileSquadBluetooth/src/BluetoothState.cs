namespace Fendemex.Mobile.Squad.Bluetooth
{
    /// <summary>
    /// The library's turned-off, resetting and turning-on states count as Off here.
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
