/*
 * Version 0 of block 0x22FF: 128 bytes, one GPIO selection byte per bundle set, each with default
 * 0xFF and the same four-byte array.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block22FF_V0 : Block
	{
		public Block22FF_V0()
			: base(0x22FF, 0, 128)
		{
			for (int i = 0; i < (Size); i++)
			{
				AddSetting(
					new BlockElementUInt8(
						this,
						i,
						Block.Path("/Configuration/Settings/Bundle/Set{0}/GPIO", i),
						0xFF,
						new byte[] { 0x00, 0x10, 0xFF, 0xFF }
					)
				);
			}
		}
	}
}
