/*
 * Describes version 0 of block type 0x4400, three bytes that pack POCSAG decoder and radio band
 * settings. Byte 0 holds five one-bit flags in bits 0 to 4 and a two-bit field in bits 5 and 6.
 * Byte 1 holds the band value, and byte 2 holds two timing fields.
 */
using System.Text;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4400_V0 : Block
	{
		public Block4400_V0()
			: base(blockType: 0x4400u, version: 0x0, size: 3)
		{
			AddSetting(new BlockElementBitfield(this, 0u, 0u, 1u, "/Configuration/Settings/Pocsag/Decoder/DataPolarity", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 1u, 1u, "/Configuration/Settings/Pocsag/Decoder/RxePolarity", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 2u, 1u, "/Configuration/Settings/Pocsag/Decoder/QuickchargeEnable", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 3u, 1u, "/Configuration/Settings/Pocsag/Decoder/QuickchargePolarity", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 4u, 1u, "/Configuration/Settings/Pocsag/Decoder/Modulation", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0u, 5u, 2u, "/Configuration/Settings/Radio/Banddistance", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 1u, "/Configuration/Settings/Radio/Band", 6, new byte[] { 0, 6, 16, 21 }));
			AddSetting(new BlockElementBitfield(this, 2u, 0u, 4u, "/Configuration/Settings/Pocsag/Decoder/RxeOnToPllOnTime", 6));
			// This field covers bits 4 to 6 of byte 2, directly above the four-bit field in bits 0
			// to 3, so bit 7 carries no setting.
			AddSetting(new BlockElementBitfield(this, 2u, 4u, 3u, "/Configuration/Settings/Pocsag/Decoder/HfOnToDecodeTime", 3));
		}
	}
}
