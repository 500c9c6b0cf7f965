/*
 * Control byte values for the XModem transmit side; the set matches the receive side's values one
 * for one.
 */
namespace Fendemex.ComLibrary.Phoenix.Protocol.XModemTransmit
{
	public enum FrameId
    {
        Soh       = 0x01,
        Stx       = 0x02,
        Eot       = 0x04,
        Ack       = 0x06,
        Nack      = 0x15,
        Ready     = 0x43,
        Can       = 0x18,
	}
}
