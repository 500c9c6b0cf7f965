/*
 * Version 5 of block 0x20FF uses one byte per set for 256 sets and raises the melody limit to 31
 * (0x1F), more than a nibble holds.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block20FF_V5 : Block
	{
		public Block20FF_V5()
			: base(0x20FF, 5, 256)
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
						0x1F
					)
				);
			}
		}
	}
}
