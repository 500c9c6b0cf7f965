/*
 * Defines version 8 of block 0x4400 as six bytes, laid out like Block4400_V6 with one more flag in
 * bit 7 of byte 0. Its band list ends in 27 where the earlier 0x4400 classes use 21. Relation
 * passes the same four behaviour values: 0, 2, 4 and 5.
 */
using System.Text;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4400_V8 : Block
	{
		public Block4400_V8()
			: base(blockType: 0x4400u, version: 0x08, size: 6)
		{
			AddSetting(new BlockElementBitfield(this, 0u, 4u, 1u, "/Configuration/Settings/Pocsag/Decoder/Modulation", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 5u, 2u, "/Configuration/Settings/Radio/Banddistance", 1, 0, 1));
			// Bit 7 is the last free bit of byte 0 after the two-bit field at bits 5 and 6, so all
			// eight bits of byte 0 are now assigned.
			AddSetting(new BlockElementBitfield(this, 0u, 7u, 1u, "/Configuration/Settings/Radio/AlternativeMixing", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 1u, 0u, 4u, "/Configuration/Settings/Radio/SwitchRange", 0, 0, 2));
			AddSetting(new BlockElementUInt8(this, 2u, "/Configuration/Settings/Radio/Band", 6, new byte[] { 0, 6, 16, 27 }));
			AddSetting(new BlockElementUInt8(this, 3u, "/Configuration/Settings/Pocsag/Decoder/MultiChannel/Behaviour", 1, 0, 5));
			AddSetting(new BlockElementUInt16(this, 4u, ByteOrder.BigEndian, "/Configuration/Settings/Pocsag/Decoder/MultiChannel/NetworkLockTimeout", 30, 10, 1799));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			BlockRelation.RssiReference(configuration, report, Classification.Warning, "/Configuration/Settings/Pocsag/Decoder/MultiChannel/Behaviour", 0, 2, 4, 5);
		}
	}
}
