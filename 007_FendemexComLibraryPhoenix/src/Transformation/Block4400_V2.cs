/*
 * Describes version 2 of block 0x4400 as five bytes. A four-bit switch range field is inserted in
 * a new byte 1, which shifts the band, the timing fields and the multi-channel behaviour one byte
 * later than in Block4400_V1. Relation makes the same RssiReference call as Block4400_V1, with the
 * behaviour path and the value 0.
 */
using System.Text;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4400_V2 : Block
	{
		public Block4400_V2()
			: base(blockType: 0x4400u, version: 0x02, size: 5)
		{
			AddSetting(new BlockElementBitfield(this, 0u, 0u, 1u, "/Configuration/Settings/Pocsag/Decoder/DataPolarity", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 1u, 1u, "/Configuration/Settings/Pocsag/Decoder/RxePolarity", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 2u, 1u, "/Configuration/Settings/Pocsag/Decoder/QuickchargeEnable", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 3u, 1u, "/Configuration/Settings/Pocsag/Decoder/QuickchargePolarity", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 4u, 1u, "/Configuration/Settings/Pocsag/Decoder/Modulation", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 5u, 2u, "/Configuration/Settings/Radio/Banddistance", 1, 0, 1));
			// This field covers bits 0 to 3 of byte 1; the upper four bits of that byte carry no
			// setting in this layout.
			AddSetting(new BlockElementBitfield(this, 1u, 0u, 4u, "/Configuration/Settings/Radio/SwitchRange", 0, 0, 2));
			AddSetting(new BlockElementUInt8(this, 2u, "/Configuration/Settings/Radio/Band", 6, new byte[] { 0, 6, 16, 21 }));
			AddSetting(new BlockElementBitfield(this, 3u, 0u, 4u, "/Configuration/Settings/Pocsag/Decoder/RxeOnToPllOnTime", 6));
			AddSetting(new BlockElementBitfield(this, 3u, 4u, 3u, "/Configuration/Settings/Pocsag/Decoder/HfOnToDecodeTime", 3));
			AddSetting(new BlockElementUInt8(this, 4u, "/Configuration/Settings/Pocsag/Decoder/MultiChannel/Behaviour", 1, 0, 1));
		}

		/// <summary>
		/// The values after the path, here only 0, are passed straight to
		/// BlockRelation.RssiReference together with Classification.Warning, and the check itself
		/// happens there.
		/// </summary>
		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			BlockRelation.RssiReference(configuration, report, Classification.Warning, "/Configuration/Settings/Pocsag/Decoder/MultiChannel/Behaviour", 0);
		}
	}
}
