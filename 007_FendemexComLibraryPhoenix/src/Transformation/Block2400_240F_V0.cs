/*
 * Each set of 0x2400 to 0x240F is a 16-byte audio name with the default "Audio".
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block2400_240F_V0 : Block
	{
		public Block2400_240F_V0()
			: base(0x2400, 0x240F, 0, 16)
		{
			AddSetting(
				new BlockElementString(this, 0, 16, @"/Configuration/Audio/Set{0}/Name", "Audio")
			);
		}
	}
}
