/*
 * Version 0 of block 0x2900 is a 4-byte alarm clock: hour (0 to 23), minute and second (0 to 59)
 * in bytes 0 to 2, and an enable flag in byte 3.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block2900_V0 : Block
	{
		public Block2900_V0()
			: base(0x2900, 0, 4)
		{
			AddSetting(
				new BlockElementUInt8(
					this,
					0,
					"/Configuration/Settings/Time/Alarmclock/Hour",
					0x00,
					0x00,
					0x17
				)
			);

			AddSetting(
				new BlockElementUInt8(
					this,
					1,
					"/Configuration/Settings/Time/Alarmclock/Minute",
					0x00,
					0x00,
					0x3B
				)
			);

			AddSetting(
				new BlockElementUInt8(
					this,
					2,
					"/Configuration/Settings/Time/Alarmclock/Second",
					0x00,
					0x00,
					0x3B
				)
			);

			// Only bit 0 of byte 3 is mapped; no element here covers bits 1 to 7.
			AddSetting(
				new BlockElementBitfield(this, 3, 0, 1, "/Configuration/Settings/Time/Alarmclock/Enable", 0x00)
			);
		}
	}
}
