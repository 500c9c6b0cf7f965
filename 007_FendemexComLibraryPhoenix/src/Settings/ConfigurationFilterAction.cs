namespace Fendemex.ComLibrary.Phoenix.Settings
{
	/// <summary>
	/// Actions for configuration filters
	/// </summary>
	public enum ConfigurationFilterAction
	{
		/// <summary>
		/// The filter set decides whether matching entries are removed or kept.
		/// </summary>
		RemoveUnmatched,
		RemoveMatched,
	}
}
