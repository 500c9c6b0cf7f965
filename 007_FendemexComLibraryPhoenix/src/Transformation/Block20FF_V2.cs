/*
 * Version 2 of block 0x20FF packs two 4-bit melody entries into each byte, so 64 bytes hold 128
 * bundle sets; set 5 lands in byte 2 at shift 4.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block20FF_V2 : Block
	{
		public Block20FF_V2()
			: base(0x20FF, 2, 64)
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
