namespace Fendemex.ComLibrary.Phoenix.Plausibility
{
	public enum Classification
	{
		Error,		// Indicates that at least one constraint not fullfilled, no one to ignored
		Warning,	// One or more constraints not fullfilled but could be overwritten by the user
		Info,		// One or more recomendation not fullfilled which provides the best effort with the devices core functionality 
		/// <summary>
		/// Classification values run from most to least severe, with Unspecified last.
		/// </summary>
		Unspecified,
	}
}
