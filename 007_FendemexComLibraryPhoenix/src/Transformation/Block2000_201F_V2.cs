/*
 * Version 2 of the 0x2000 to 0x201F melody block keeps the 35-byte sequence layout of version 1
 * but lists only two supported LED values.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block2000_201F_V2 : Block
	{
		private static readonly byte[] DefaultSequence = new byte[]
		{
			0x01, 0x00, 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF
		};

		public Block2000_201F_V2()
			: base(0x2000, 0x201F, 2, 35)
		{
			AddSetting(
				new BlockElementBinary(
					this,
					0,
					35,
					"/Configuration/Settings/Melody/Set{0}/Sequence",
					DefaultSequence
				)
			);

			// Two entries here, where versions 1, 3 and 5 list eight.
			AddCapability("/Configuration/Capabilities/Melody/Led/Supported", new byte[] { 0xF0, 0xFF });
			AddCapability("/Configuration/Capabilities/Melody/Format", 0x01);
		}
	}
}
