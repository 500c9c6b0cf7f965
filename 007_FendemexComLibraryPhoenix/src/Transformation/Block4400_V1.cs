/*
 * Lays out version 1 of block 0x4400 in four bytes. Bytes 0 to 2 follow the same layout as
 * Block4400_V0, and a one-byte multi-channel behaviour value is added at position 3. It also
 * overrides Relation so that the configuration and report are handed to
 * BlockRelation.RssiReference.
 */
using System.Text;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4400_V1 : Block
	{
		public Block4400_V1()
			: base(blockType: 0x4400u, version: 0x01, size: 4)
		{
			AddSetting(new BlockElementBitfield(this, 0u, 0u, 1u, "/Configuration/Settings/Pocsag/Decoder/DataPolarity", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 1u, 1u, "/Configuration/Settings/Pocsag/Decoder/RxePolarity", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 2u, 1u, "/Configuration/Settings/Pocsag/Decoder/QuickchargeEnable", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 3u, 1u, "/Configuration/Settings/Pocsag/Decoder/QuickchargePolarity", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 4u, 1u, "/Configuration/Settings/Pocsag/Decoder/Modulation", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 5u, 2u, "/Configuration/Settings/Radio/Banddistance", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 1u, "/Configuration/Settings/Radio/Band", 6, new byte[] { 0, 6, 16, 21 }));
			AddSetting(new BlockElementBitfield(this, 2u, 0u, 4u, "/Configuration/Settings/Pocsag/Decoder/RxeOnToPllOnTime", 6));
			AddSetting(new BlockElementBitfield(this, 2u, 4u, 3u, "/Configuration/Settings/Pocsag/Decoder/HfOnToDecodeTime", 3));
			// This is the fourth byte, and it is what grows the block size from 3 in Block4400_V0
			// to 4 here.
			AddSetting(new BlockElementUInt8(this, 3u, "/Configuration/Settings/Pocsag/Decoder/MultiChannel/Behaviour", 1, 0, 1));
		}

		/// <summary>
		/// Performs no check of its own. It forwards the configuration and report to
		/// BlockRelation.RssiReference with Warning classification, naming the behaviour setting
		/// with the single value 0; the check itself is done inside RssiReference.
		/// </summary>
		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			BlockRelation.RssiReference(configuration, report, Classification.Warning, "/Configuration/Settings/Pocsag/Decoder/MultiChannel/Behaviour", 0);
		}
	}
}
