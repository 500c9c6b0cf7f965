/*
 * Defines the six-byte layout of version 5 of block 0x4200. It matches Block4200_V2 byte for byte
 * and adds one more one-bit flag in byte 5.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4200_V5 : Block
	{
		public Block4200_V5()
			: base(blockType: 0x4200u, version: 0x05, size: 6)
		{
			AddSetting(new BlockElementUInt8(this, 0u, "/Configuration/Settings/Radio/MaxErrorPerAddressCodeword", 0, 0, 1));
			AddSetting(new BlockElementUInt8(this, 1u, "/Configuration/Settings/Radio/MaxIncorrectCharacterPerMessage", 3));
			AddSetting(new BlockElementUInt8(this, 2u, "/Configuration/Settings/Radio/Network/Timeout", 5, 1, 255));
			AddSetting(new BlockElementUInt16(this, 3u, ByteOrder.BigEndian, "/Configuration/Settings/Radio/MessageSuppressionTime", 60));
			AddSetting(new BlockElementBitfield(this, 5u, 0u, 1u, "/Configuration/Settings/Pocsag/Output/RawData", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 5u, 1u, 1u, "/Configuration/Settings/Pocsag/Output/OutOfRange", 0, 0, 1));
			// This flag takes bit 2 of byte 5, after the flags at bits 0 and 1. It is the only
			// flag in this byte whose first number after the path is 1 rather than 0.
			AddSetting(new BlockElementBitfield(this, 5u, 2u, 1u, "/Configuration/Settings/Pocsag/RicRange/Enable", 1, 0, 1));
		}
	}
}
