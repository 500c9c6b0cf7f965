/*
 * Version 0 of block 0x23FF: 128 bytes, one monitoring filter selection byte per bundle set,
 * default 0xFF with the same four-byte array as block 0x22FF.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block23FF_V0 : Block
	{
		public Block23FF_V0()
			: base(0x23FF, 0, 128)
		{
			for (int i = 0; i < (Size); i++)
			{
				AddSetting(
					new BlockElementUInt8(
						this,
						i,
						Block.Path("/Configuration/Settings/Bundle/Set{0}/Monitoring/Filter", i),
						0xFF,
						new byte[] { 0x00, 0x10, 0xFF, 0xFF }
					)
				);
			}
		}
	}
}
