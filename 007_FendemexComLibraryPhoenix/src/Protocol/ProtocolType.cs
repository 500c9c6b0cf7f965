namespace Fendemex.ComLibrary.Phoenix.Protocol
{
	/// <summary>
	/// Supported protocols by fendemex core.
	/// </summary>
	public enum ProtocolType
	{
		Serial,

		SciFrame,

		UpdateFrame,

		XModemTransmit,
		
		XModemReceive,
		
		/// <summary>
		/// None sends raw data without any framing.
		/// </summary>
		None,		// No specific protocol, raw transfer on the level below (ex. parallel port)
	}
	
}
