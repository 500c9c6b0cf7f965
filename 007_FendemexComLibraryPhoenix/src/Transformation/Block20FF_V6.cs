/*
 * Version 6 of block 0x20FF: 32 bytes of paired 4-bit melody entries for 64 bundle sets, set i at
 * byte i/2 and shift 4*(i%2).
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block20FF_V6 : Block
	{
		public Block20FF_V6()
			: base(0x20FF, 6, 32)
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
