/*
 * Identifier byte values for update-frame protocol frames, grouped at 0x70–0x76 and 0x80–0x85.
 */
namespace Fendemex.ComLibrary.Phoenix.Protocol.UpdateFrame
{
	public enum FrameId
	{
		Erase	= 0x70,
		Program	= 0x71,
		Verify	= 0x72,
		Check	= 0x73,
		Reset	= 0x74,
		Crc		= 0x75,
		Finalize= 0x76,
		Ack		= 0x80,
		Dump	= 0x81,
		Remote	= 0x85,
	}
}
