namespace Fendemex.ComLibrary.Phoenix.Auxiliaries
{
	/// <summary>
	/// Defines supported types for the reference frequency 
	/// </summary>
	public static class FrequencyType
	{
		/// <summary>
		/// These string values are compared as written, so their case and spelling matter.
		/// </summary>
		public const string Pxo = "PXO";
		public const string Pll = "PLL";
		public const string Pllv2 = "PLL.v2";
	}
}
