/*
 * Version 0 of block 0x2A00 holds 19 bytes of time zone settings: a zone index, a mode and signed
 * offsets, followed by two six-byte daylight saving rules for start and end. Every multi-byte
 * value is big-endian.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block2A00_V0 : Block
	{
		public Block2A00_V0()
			: base(0x2A00, 0, 19)
		{
			AddSetting(
				new BlockElementUInt16(
					this,
					0,
					ByteOrder.BigEndian,
					"/Configuration/Settings/Time/Zone/Index",
					0x00
				)
			);

			// Mode accepts 0 to 2.
			AddSetting(
				new BlockElementUInt8(
					this,
					2,
					"/Configuration/Settings/Time/Zone/Mode",
					0x00,
					0x00,
					0x02
				)
			);

			// Signed 16-bit offset in bytes 3 and 4, so negative offsets are allowed; -60 would be
			// stored as 0xFF 0xC4.
			AddSetting(
				new BlockElementInt16(
					this,
					3,
					ByteOrder.BigEndian,
					"/Configuration/Settings/Time/Zone/Offset",
					0x00
				)
			);

			AddSetting(
				new BlockElementInt16(
					this,
					5,
					ByteOrder.BigEndian,
					"/Configuration/Settings/Time/Zone/DST/Offset",
					0x00
				)
			);

			// The start rule occupies bytes 7 to 12: month 0 to 11, weekday 0 to 6, week of month
			// 0 to 4, day 1 to 31, hour 0 to 23 and minute 0 to 59.
			AddSetting(
				new BlockElementUInt8(
					this,
					7,
					"/Configuration/Settings/Time/Zone/DST/Start/Month",
					0x00,
					0x00,
					0x0B
				)
			);

			AddSetting(
				new BlockElementUInt8(
					this,
					8,
					"/Configuration/Settings/Time/Zone/DST/Start/Weekday",
					0x00,
					0x00,
					0x06
				)
			);

			AddSetting(
				new BlockElementUInt8(
					this,
					9,
					"/Configuration/Settings/Time/Zone/DST/Start/WeekOfMonth",
					0x00,
					0x00,
					0x04
				)
			);

			// Day is the only rule field whose default and lower bound are 1 rather than 0.
			AddSetting(
				new BlockElementUInt8(
					this,
					10,
					"/Configuration/Settings/Time/Zone/DST/Start/Day",
					0x01,
					0x01,
					0x1F
				)
			);

			AddSetting(
				new BlockElementUInt8(
					this,
					11,
					"/Configuration/Settings/Time/Zone/DST/Start/Hour",
					0x00,
					0x00,
					0x17
				)
			);

			AddSetting(
				new BlockElementUInt8(
					this,
					12,
					"/Configuration/Settings/Time/Zone/DST/Start/Minute",
					0x00,
					0x00,
					0x3B
				)
			);

			// The end rule repeats the start layout six bytes later, at bytes 13 to 18, and ends
			// exactly at the 19-byte size.
			AddSetting(
				new BlockElementUInt8(
					this,
					13,
					"/Configuration/Settings/Time/Zone/DST/End/Month",
					0x00,
					0x00,
					0x0B
				)
			);

			AddSetting(
				new BlockElementUInt8(
					this,
					14,
					"/Configuration/Settings/Time/Zone/DST/End/Weekday",
					0x00,
					0x00,
					0x06
				)
			);

			AddSetting(
				new BlockElementUInt8(
					this,
					15,
					"/Configuration/Settings/Time/Zone/DST/End/WeekOfMonth",
					0x00,
					0x00,
					0x04
				)
			);

			AddSetting(
				new BlockElementUInt8(
					this,
					16,
					"/Configuration/Settings/Time/Zone/DST/End/Day",
					0x01,
					0x01,
					0x1F
				)
			);

			AddSetting(
				new BlockElementUInt8(
					this,
					17,
					"/Configuration/Settings/Time/Zone/DST/End/Hour",
					0x00,
					0x00,
					0x17
				)
			);

			AddSetting(
				new BlockElementUInt8(
					this,
					18,
					"/Configuration/Settings/Time/Zone/DST/End/Minute",
					0x00,
					0x00,
					0x3B
				)
			);
		}
	}
}
