namespace Fendemex.ComLibrary.Phoenix.Auxiliaries
{
	/// <summary>
	/// Supported CRC32 polynoms
	/// </summary>
	public enum Crc32
	{
		/// <summary>
		/// The comment names the polynomial as given.
		/// </summary>
		Koopman,	// Ready to use Hamming distance polynom (0x8F6E37A0)
	}
}
