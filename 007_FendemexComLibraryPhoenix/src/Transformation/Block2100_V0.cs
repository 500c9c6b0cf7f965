/*
 * Version 0 of block 0x2100 holds eight one-byte tone mapping settings, Tone0 to Tone7, at bytes 0
 * to 7, each with its own default and no limits passed.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block2100_V0 : Block
	{
		public Block2100_V0()
			: base(0x2100, 0, 8)
		{
			AddSetting(
				new BlockElementUInt8(this, 0, String.Format("/Configuration/Settings/Melody/Mapping/Tone{0}", 0), 0x61)
			);

			AddSetting(
				new BlockElementUInt8(this, 1, String.Format("/Configuration/Settings/Melody/Mapping/Tone{0}", 1), 0x62)
			);

			AddSetting(
				new BlockElementUInt8(this, 2, String.Format("/Configuration/Settings/Melody/Mapping/Tone{0}", 2), 0x63)
			);

			AddSetting(
				new BlockElementUInt8(this, 3, String.Format("/Configuration/Settings/Melody/Mapping/Tone{0}", 3), 0x2E)
			);

			AddSetting(
				new BlockElementUInt8(this, 4, String.Format("/Configuration/Settings/Melody/Mapping/Tone{0}", 4), 0x30)
			);

			AddSetting(
				new BlockElementUInt8(this, 5, String.Format("/Configuration/Settings/Melody/Mapping/Tone{0}", 5), 0x31)
			);

			AddSetting(
				new BlockElementUInt8(this, 6, String.Format("/Configuration/Settings/Melody/Mapping/Tone{0}", 6), 0x33)
			);

			AddSetting(
				new BlockElementUInt8(this, 7, String.Format("/Configuration/Settings/Melody/Mapping/Tone{0}", 7), 0x35)
			);
		}
	}
}
