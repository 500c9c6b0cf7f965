namespace Fendemex.ComLibrary.Phoenix.Auxiliaries
{
	/// <summary>
	/// Supported CRC8 polynoms
	/// </summary>
	public enum Crc8
	{
		/// <summary>
		/// The comment states that it sits beside CRC16 Kermit.
		/// </summary>
		DallasMaxim,	// Beside CRC16/Kermit, the second polynom that the FendeMex core supports.
	}
}
