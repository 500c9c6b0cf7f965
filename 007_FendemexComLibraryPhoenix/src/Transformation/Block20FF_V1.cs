/*
 * Version 1 of block 0x20FF: 256 one-byte melody entries, one per bundle set, each limited to 0 to
 * 15.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block20FF_V1 : Block
	{
		public Block20FF_V1()
			: base(0x20FF, 1, 256)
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
