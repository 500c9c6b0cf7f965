/*
 * Defines two-byte block 0x4450 version 0. Byte 0 packs a one-bit field at bit 0 and a four-bit
 * field at bits 1 to 4, and byte 1 holds the band value. Its band list has 8 in second place where
 * Block4400_V8 has 6.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4450_V0 : Block
	{
		public Block4450_V0()
			: base(blockType: 0x4450u, version: 0x0, size: 2)
		{
			AddSetting(new BlockElementBitfield(this, 0u, 0u, 1u, "/Configuration/Settings/Radio/Banddistance", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 1u, 4u, "/Configuration/Settings/Radio/SwitchRange", 0, 0, 2));
			AddSetting(new BlockElementUInt8(this, 1u, "/Configuration/Settings/Radio/Band", 6, new byte[] { 0, 8, 16, 27 }));
		}
	}
}
