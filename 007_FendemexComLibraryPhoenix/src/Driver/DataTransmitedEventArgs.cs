using System;

namespace Fendemex.ComLibrary.Phoenix.Driver
{
	/// <summary>
	/// Raw bytes transmitted over a connection. Count bytes starting at Offset of Buffer.
	/// </summary>
	public class DataTransmitedEventArgs : EventArgs
	{
		public byte[] Buffer
		{
			get;
		}

		public int Offset
		{
			get;
		}

		public int Count
		{
			get;
		}

		public DataTransmitedEventArgs(byte[] buffer, int offset, int count)
		{
			this.Buffer = buffer;
			this.Offset = offset;
			this.Count = count;
		}
	}
}
