using System;

namespace Fendemex.ComLibrary.Phoenix.Driver
{
	/// <summary>
	/// Thrown when the connection is no longer available.
	/// </summary>
	public class ConnectionClosedException : Exception
	{
		public ConnectionClosedException(string message)
			: base(message)
		{
		}

		public ConnectionClosedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
