namespace Fendemex.ComLibrary.Phoenix.Auxiliaries
{
	/// <summary>
	/// Supported CRC16 polynoms
	/// </summary>
	public enum Crc16
	{
		/// <summary>
		/// The value 0x8408 is the reversed form of the CCITT polynomial.
		/// </summary>
		Kermit,		// CCITT (0x8408)
		XModem,		// Used for implemented XModem protocol
	}
}
