/*
 * Asks for the serial number with a one-byte 0x02 request on SAPI.SYS. It stores the text of the
 * matching reply in SerialNumber, which is null until a reply is accepted.
 */
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;


namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
	public class CommandSerialnumberRead : Command
	{
		private string serialNumber;

		public string SerialNumber
		{
			get
			{
				return this.serialNumber;
			}
		}

		protected override Result Send()
		{
			var buffer = new byte[1];
			buffer[0] = 0x02;

			return TransmitFrame(new ProtocolFrame(SAPI.SYS, buffer, 0, buffer.Length));
		}

		protected override Result ReceiveFrame(IProtocolFrame frame)
		{
			if (frame.GetType() != typeof(ProtocolFrame))
			{
				return Result.None;
			}

			var protocolFrame = (ProtocolFrame)frame;

            if (protocolFrame.Sapi != SAPI.SYS)
			{
				return Result.None;
			}

			if (protocolFrame.Buffer[protocolFrame.Offset] != 0x02)
			{
				return Result.None;
			}

			PhoenixEncoding encoding = new PhoenixEncoding();
			// Decodes every byte after the command byte with PhoenixEncoding, then cuts the string
			// at the first NUL. A reply of "AB12" padded with zero bytes yields "AB12"; without a
			// NUL the whole text is kept.
			serialNumber = encoding.GetString(protocolFrame.Buffer, protocolFrame.Offset + 1, protocolFrame.Count - 1);
			var firstNullIndex = serialNumber.IndexOf( '\0' );

			if ( firstNullIndex != -1 )
				serialNumber = serialNumber.Remove(firstNullIndex);

			return Result.Success;
		}
	}
}
