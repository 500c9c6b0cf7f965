/*
 * Version 4 of the melody block range puts a 16-byte name at bytes 0 to 15 and the 35-byte
 * sequence at bytes 16 to 50, giving 51 bytes.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block2000_201F_V4 : Block
	{
		private static readonly byte[] DefaultSequence = new byte[]
		{
			0x01, 0x00, 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF
		};

		public Block2000_201F_V4()
			: base(0x2000, 0x201F, 4, 51)
		{
			AddSetting(
				new BlockElementString(
					this,
					0,
					16,
					@"/Configuration/Settings/Melody/Set{0}/Name",
					String.Empty
				)
			);

			// Same sequence and default as earlier versions, shifted by the 16 name bytes.
			AddSetting(
				new BlockElementBinary(
					this,
					16,
					35,
					"/Configuration/Settings/Melody/Set{0}/Sequence",
					DefaultSequence
				)
			);

			AddCapability("/Configuration/Capabilities/Melody/Led/Supported", new byte[] { 0xF0, 0xFF });
			AddCapability("/Configuration/Capabilities/Melody/Format", 0x01);
		}
	}
}
