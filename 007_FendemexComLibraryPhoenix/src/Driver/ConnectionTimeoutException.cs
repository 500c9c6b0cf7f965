using System;

namespace Fendemex.ComLibrary.Phoenix.Driver
{
	/// <summary>
	/// Thrown when the connection could not transmit in time.
	/// </summary>
	public class ConnectionTimeoutException : Exception
	{
		public ConnectionTimeoutException(string message)
			: base(message)
		{
		}

		public ConnectionTimeoutException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
