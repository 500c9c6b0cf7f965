/*
 * Describes version 2 of block type 0x4200 as six bytes. It holds three single-byte radio
 * settings, a big-endian 16-bit suppression time, and two one-bit POCSAG output flags that share
 * the last byte. The constructor registers each one through AddSetting.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4200_V2 : Block
	{
		public Block4200_V2()
			: base(blockType: 0x4200u, version: 0x02, size: 6)
		{
			AddSetting(new BlockElementUInt8(this, 0u, "/Configuration/Settings/Radio/MaxErrorPerAddressCodeword", 0, 0, 1));
			AddSetting(new BlockElementUInt8(this, 1u, "/Configuration/Settings/Radio/MaxIncorrectCharacterPerMessage", 3));
			AddSetting(new BlockElementUInt8(this, 2u, "/Configuration/Settings/Radio/Network/Timeout", 5, 1, 255));
			// This element is two bytes wide, so it covers positions 3 and 4, and the bitfields
			// below must start at position 5 to fit the size of 6.
			AddSetting(new BlockElementUInt16(this, 3u, ByteOrder.BigEndian, "/Configuration/Settings/Radio/MessageSuppressionTime", 60));
			AddSetting(new BlockElementBitfield(this, 5u, 0u, 1u, "/Configuration/Settings/Pocsag/Output/RawData", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 5u, 1u, 1u, "/Configuration/Settings/Pocsag/Output/OutOfRange", 0, 0, 1));
		}
	}
}
