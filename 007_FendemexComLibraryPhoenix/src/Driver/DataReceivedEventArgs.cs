using System;

namespace Fendemex.ComLibrary.Phoenix.Driver
{
	/// <summary>
	/// Raw bytes received from a connection. Count bytes starting at Offset of Buffer.
	/// </summary>
	public class DataReceivedEventArgs : EventArgs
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

		public DataReceivedEventArgs(byte[] buffer, int offset, int count)
		{
			this.Buffer = buffer;
			this.Offset = offset;
			this.Count = count;
		}
	}
}
