/*
 * Lays out version 3 of block 0x4200 in four bytes. Two single-byte radio limits sit at positions
 * 0 and 1, and the big-endian 16-bit suppression time fills positions 2 and 3.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4200_V3 : Block
	{
		public Block4200_V3()
			: base(blockType: 0x4200u, version: 0x03, size: 4)
		{
			AddSetting(new BlockElementUInt8(this, 0u, "/Configuration/Settings/Radio/MaxErrorPerAddressCodeword", 0, 0, 1));
			AddSetting(new BlockElementUInt8(this, 1u, "/Configuration/Settings/Radio/MaxIncorrectCharacterPerMessage", 3));
			AddSetting(new BlockElementUInt16(this, 2u, ByteOrder.BigEndian, "/Configuration/Settings/Radio/MessageSuppressionTime", 60));
		}
	}
}
