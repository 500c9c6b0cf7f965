/*
 * Version 5 of the melody block range combines the version 4 layout with the audio byte of version
 * 3: name at 0 to 15, sequence at 16 to 50 and audio at 51, 52 bytes in all.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block2000_201F_V5 : Block
	{
		private static readonly byte[] DefaultSequence = new byte[]
		{
			0x01, 0x00, 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF
		};

		public Block2000_201F_V5()
			: base(0x2000, 0x201F, 5, 52)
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

			AddSetting(
				new BlockElementBinary(
					this,
					16,
					35,
					"/Configuration/Settings/Melody/Set{0}/Sequence",
					DefaultSequence
				)
			);

			// Audio follows directly after the sequence, at 16 + 35 = 51, the last byte of the
			// 52-byte block.
			AddSetting(
				new BlockElementUInt8(
					this,
					51,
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
