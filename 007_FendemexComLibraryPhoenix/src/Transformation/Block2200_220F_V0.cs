/*
 * Version 0 of the GPIO block range 0x2200 to 0x220F defines a 39-byte record per set: trigger
 * type, output channel, pulse timing and a 32-byte trigger filter text.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block2200_220F_V0 : Block
	{
		public Block2200_220F_V0()
			: base(0x2200, 0x220F, 0, 39)
		{
			AddSetting(
				new BlockElementUInt8(
					this,
					0,
					"/Configuration/Settings/Externals/GPIO/Set{0}/Trigger/Type",
					0xFF,
					new byte[] { 0x00, 0x04, 0xFF, 0xFF }
				)
			);

			AddSetting(
				new BlockElementUInt8(
					this,
					1,
					"/Configuration/Settings/Externals/GPIO/Set{0}/Output/Channel",
					0x00,
					0x00,
					0x05
				)
			);

			// Big-endian 16-bit value in bytes 2 and 3, limited to 0 to 600; 600 is stored as 0x02
			// followed by 0x58.
			AddSetting(
				new BlockElementUInt16(
					this,
					2,
					ByteOrder.BigEndian,
					"/Configuration/Settings/Externals/GPIO/Set{0}/Output/Pulse/Duration/High",
					0x00,
					0x00,
					600
				)
			);

			AddSetting(
				new BlockElementUInt16(
					this,
					4,
					ByteOrder.BigEndian,
					"/Configuration/Settings/Externals/GPIO/Set{0}/Output/Pulse/Duration/Low",
					0x00,
					0x00,
					600
				)
			);

			AddSetting(
				new BlockElementUInt8(
					this,
					6,
					"/Configuration/Settings/Externals/GPIO/Set{0}/Output/Pulse/Cycles",
					0x01,
					0x01,
					0xFF
				)
			);

			// The text fills bytes 7 to 38 and closes the record, so 7 + 32 = 39 matches the block
			// size.
			AddSetting(
				new BlockElementString(
					this,
					7,
					32,
					"/Configuration/Settings/Externals/GPIO/Set{0}/Trigger/Filter/Text",
					String.Empty
				)
			);
		}
	}
}
