/*
 * Describes version 6 of block 0x4400 in six bytes. Byte 0 keeps only the modulation flag at bit 4
 * and the two-bit field at bits 5 and 6, and the timing byte is gone. As a result, behaviour moves
 * to byte 3 and the timeout to bytes 4 and 5. Relation matches Block4400_V5.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4400_V6 : Block
	{
		public Block4400_V6()
			: base(blockType: 0x4400u, version: 0x06, size: 6)
		{
			// Bits 0 to 3 of byte 0 are not assigned here, but the modulation flag keeps bit 4.
			AddSetting(new BlockElementBitfield(this, 0u, 4u, 1u, "/Configuration/Settings/Pocsag/Decoder/Modulation", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 5u, 2u, "/Configuration/Settings/Radio/Banddistance", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 1u, 0u, 4u, "/Configuration/Settings/Radio/SwitchRange", 0, 0, 2));
			AddSetting(new BlockElementUInt8(this, 2u, "/Configuration/Settings/Radio/Band", 6, new byte[] { 0, 6, 16, 21 }));
			AddSetting(new BlockElementUInt8(this, 3u, "/Configuration/Settings/Pocsag/Decoder/MultiChannel/Behaviour", 1, 0, 5));
			AddSetting(new BlockElementUInt16(this, 4u, ByteOrder.BigEndian, "/Configuration/Settings/Pocsag/Decoder/MultiChannel/NetworkLockTimeout", 30, 10, 1799));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			BlockRelation.RssiReference(configuration, report, Classification.Warning, "/Configuration/Settings/Pocsag/Decoder/MultiChannel/Behaviour", 0, 2, 4, 5);
		}
	}
}
