/*
 * Describes version 6 of block 0x4200 as three bytes. The big-endian suppression time fills bytes
 * 0 and 1, and a single group-call collapse flag sits in bit 0 of byte 2.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4200_V6 : Block
	{
		public Block4200_V6()
			: base(blockType: 0x4200u, version: 0x06, size: 3)
		{
			AddSetting(new BlockElementUInt16(this, 0u, ByteOrder.BigEndian, "/Configuration/Settings/Radio/MessageSuppressionTime", 60));
			AddSetting(new BlockElementBitfield(this, 2u, 0u, 1u, "/Configuration/Settings/MMI/Message/GroupCallCollapse/Enable", 0));
		}
	}
}
