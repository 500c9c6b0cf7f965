/*
 * Version 3 of the melody block range grows each record to 36 bytes: the 35-byte sequence at bytes
 * 0 to 34, then one audio selection byte at byte 35.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block2000_201F_V3 : Block
	{
		private static readonly byte[] DefaultSequence = new byte[]
		{
			0x01, 0x00, 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF
		};

		public Block2000_201F_V3()
			: base(0x2000, 0x201F, 3, 36)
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

			// Byte 35 is the byte added over versions 1 and 2; this UInt8 form takes a four-byte
			// array where other UInt8 settings take a lower and an upper limit.
			AddSetting(
				new BlockElementUInt8(
					this,
					35,
					"/Configuration/Settings/Melody/Set{0}/Audio",
					0xFF,
					new byte[] { 0x00, 0x0F, 0xFF, 0xFF }
				)
			);

			AddCapability(
				"/Configuration/Capabilities/Melody/Led/Supported",
				new byte[] { 0xF0, 0xF9, 0xFA, 0xFB, 0xFC, 0xFD, 0xFE, 0xFF }
			);

			AddCapability("/Configuration/Capabilities/Melody/Format", 0x01);
		}
	}
}
