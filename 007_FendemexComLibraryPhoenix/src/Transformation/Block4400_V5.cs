/*
 * Gives version 5 of block 0x4400 the same seven-byte layout as Block4400_V3 and Block4400_V4,
 * with the last number of the behaviour element raised to 5. Relation hands four behaviour values,
 * 0, 2, 4 and 5, to BlockRelation.RssiReference under Warning classification.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4400_V5 : Block
	{
		public Block4400_V5()
			: base(blockType: 0x4400u, version: 0x05, size: 7)
		{
			AddSetting(new BlockElementBitfield(this, 0u, 0u, 1u, "/Configuration/Settings/Pocsag/Decoder/DataPolarity", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 1u, 1u, "/Configuration/Settings/Pocsag/Decoder/RxePolarity", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 2u, 1u, "/Configuration/Settings/Pocsag/Decoder/QuickchargeEnable", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 3u, 1u, "/Configuration/Settings/Pocsag/Decoder/QuickchargePolarity", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 4u, 1u, "/Configuration/Settings/Pocsag/Decoder/Modulation", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 5u, 2u, "/Configuration/Settings/Radio/Banddistance", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 1u, 0u, 4u, "/Configuration/Settings/Radio/SwitchRange", 0, 0, 2));
			AddSetting(new BlockElementUInt8(this, 2u, "/Configuration/Settings/Radio/Band", 6, new byte[] { 0, 6, 16, 21 }));
			AddSetting(new BlockElementBitfield(this, 3u, 0u, 4u, "/Configuration/Settings/Pocsag/Decoder/RxeOnToPllOnTime", 6));
			AddSetting(new BlockElementBitfield(this, 3u, 4u, 3u, "/Configuration/Settings/Pocsag/Decoder/HfOnToDecodeTime", 3));
			// Of the values 0 to 5 spanned by this element's trailing numbers, 1 and 3 are the
			// ones missing from the list passed in Relation below.
			AddSetting(new BlockElementUInt8(this, 4u, "/Configuration/Settings/Pocsag/Decoder/MultiChannel/Behaviour", 1, 0, 5));
			// This element occupies bytes 5 and 6, and its numbers 30, 10 and 1799 are the same as
			// in Block4400_V3 and Block4400_V4.
			AddSetting(new BlockElementUInt16(this, 5u, ByteOrder.BigEndian, "/Configuration/Settings/Pocsag/Decoder/MultiChannel/NetworkLockTimeout", 30, 10, 1799));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			// The call has the same shape as in Block4400_V4, but 4 and 5 are now appended after 0
			// and 2.
			BlockRelation.RssiReference(configuration, report, Classification.Warning, "/Configuration/Settings/Pocsag/Decoder/MultiChannel/Behaviour", 0, 2, 4, 5);
		}
	}
}
