/*
 * Describes version 1 of the block range 0x2000 to 0x201F as 35 bytes holding one binary melody
 * sequence per set, and publishes two melody capabilities alongside it.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block2000_201F_V1 : Block
	{
		/// <summary>
		/// Exactly 35 bytes, the same length the sequence element is given below.
		/// </summary>
		private static readonly byte[] DefaultSequence = new byte[]
		{
			0x01, 0x00, 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF
		};

		public Block2000_201F_V1()
			: base(0x2000, 0x201F, 1, 35)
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

			AddCapability(
				"/Configuration/Capabilities/Melody/Led/Supported",
				new byte[] { 0xF0, 0xF9, 0xFA, 0xFB, 0xFC, 0xFD, 0xFE, 0xFF }
			);

			AddCapability("/Configuration/Capabilities/Melody/Format", 0x01);
		}
	}
}
