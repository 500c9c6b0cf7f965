/*
 * Version 0 of the monitoring filter block range 0x2300 to 0x230F: each set is a single 32-byte
 * filter text, empty by default.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block2300_230F_V0 : Block
	{
		public Block2300_230F_V0()
			: base(0x2300, 0x230F, 0, 32)
		{
			AddSetting(
				new BlockElementString(
					this,
					0,
					32,
					"/Configuration/Settings/Externals/Monitoring/Filter/Set{0}/Text",
					String.Empty
				)
			);
		}
	}
}
