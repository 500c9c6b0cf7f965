/*
 * Version 4 of block 0x20FF: 24 bytes of paired 4-bit melody entries for 48 bundle sets; set 47 is
 * byte 23 at shift 4.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block20FF_V4 : Block
	{
		public Block20FF_V4()
			: base(0x20FF, 4, 24)
		{
			for (int i = 0; i < (Size * 2); i++)
			{
				int byteOffset = i/2;
				int bitShift = 4 * (i%2);
				AddSetting(
					new BlockElementBitfield(
						this,
						byteOffset,
						bitShift,
						4,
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
