namespace Fendemex.ComLibrary.Phoenix.Data
{
	/// <summary>
	/// Supported device generations, currently minimal functionalities supported
	/// </summary>
	public enum DeviceGeneration
	{
		/// <summary>
		/// Undefined element class/type, maybe not discoverd, yet. Inspection necessary.
		/// </summary>
		Unknown,
		/// <summary>
		/// Dialog device generation, for details refer appropriate gerenation specification documents.
		/// </summary>
		DE925,
		/// <summary>
		/// Mesta device generation, for details refer appropriate gerenation specification documents.
		/// </summary>
		Phoenix,
		/// <summary>
		/// Gallus device generation, for details refer appropriate gerenation specification documents.
		/// </summary>
		Samurai,
		/// <summary>
		/// Bootloader device generation, for details refer appropriate gerenation specification documents.
		/// </summary>
		Bootloader,
	}
}
