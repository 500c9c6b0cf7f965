/*
 * Version 0 of block 0x20FF: 128 bytes, one byte per bundle set, each holding a melody value from
 * 0 to 15.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block20FF_V0 : Block
	{
		public Block20FF_V0()
			: base(0x20FF, 0, 128)
		{
			for (int i = 0; i < (Size); i++)
			{
				AddSetting(
					new BlockElementUInt8(
						this,
						i,
						Block.Path("/Configuration/Settings/Bundle/Set{0}/Melody", i),
						0x00,
						0x00,
						0x0F
					)
				);
			}
		}
	}
}
