/*
 * Lays out version 6 of the MMI settings block in 30 bytes. It is the version 3 table, keeping the
 * alarm flags in byte 4 and the PIN and login fields, with a keylock byte appended at offset 29.
 * The constructor passes the block kind, 6 and 30 to the base, registers the elements in ascending
 * offset order, and ends with the alarm capability list. All elements are fixed at construction.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block3800_V6 : Block
	{
		/// <summary>
		/// The 30 covers offsets 0 to 29. The keylock byte at 29 comes right after the two year
		/// bytes at 27 and 28.
		/// </summary>
		public Block3800_V6() : base(BlockInfo.MMI, 6, 30)
		{
			AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/MMI/Pagerlock/Mode", 0, 0, 1));
			AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/MMI/Contrast", 3, 0, 7));
			AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/MMI/Backlight/Mode", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/MMI/Alarm/Mode", 4, 0, 4));
			// Byte 4 holds five one-bit flags at positions 0 to 4, each paired with the same Path
			// index and each defaulting to 1. With all five set, the byte holds 31.
			AddSetting(new BlockElementBitfield(this, 4, 0, 1, Path("/Configuration/Settings/MMI/Alarm/Available/Mode{0}", 0), 1));
			AddSetting(new BlockElementBitfield(this, 4, 1, 1, Path("/Configuration/Settings/MMI/Alarm/Available/Mode{0}", 1), 1));
			AddSetting(new BlockElementBitfield(this, 4, 2, 1, Path("/Configuration/Settings/MMI/Alarm/Available/Mode{0}", 2), 1));
			AddSetting(new BlockElementBitfield(this, 4, 3, 1, Path("/Configuration/Settings/MMI/Alarm/Available/Mode{0}", 3), 1));
			AddSetting(new BlockElementBitfield(this, 4, 4, 1, Path("/Configuration/Settings/MMI/Alarm/Available/Mode{0}", 4), 1));
			AddSetting(new BlockElementUInt8(this, 5, "/Configuration/Settings/MMI/Message/Fontsize", 0));
			AddSetting(new BlockElementUInt8(this, 6, "/Configuration/Settings/MMI/Message/WordWrap", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 7, "/Configuration/Settings/MMI/Feedback/Click", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 8, "/Configuration/Settings/MMI/Feedback/Beep", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 9, "/Configuration/Settings/MMI/Feedback/Vibration", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 10, "/Configuration/Settings/MMI/OutOfRange/Audio", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 11, "/Configuration/Settings/MMI/Message/Reminder/Audio", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 12, "/Configuration/Settings/MMI/Message/Reminder/Light", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 13, "/Configuration/Settings/MMI/Message/Reminder/Interval", 18));
			AddSetting(new BlockElementUInt8(this, 14, "/Configuration/Settings/MMI/Message/Reminder/Repetition", 0));
			AddSetting(new BlockElementUInt8(this, 15, "/Configuration/Settings/MMI/Battery/ReminderInterval", 12, 1, 255));
			// Menu timing uses two bytes here, navigation at 16 with 3 and dialog at 17 with 20.
			// Versions 4 and 5 use a single Menu/Timeout byte instead.
			AddSetting(new BlockElementUInt8(this, 16, "/Configuration/Settings/MMI/Menu/NavigationTimeout", 3));
			AddSetting(new BlockElementUInt8(this, 17, "/Configuration/Settings/MMI/Menu/DialogTimeout", 20));
			AddSetting(new BlockElementUInt8(this, 18, "/Configuration/Settings/MMI/Backlight/Timeout", 30));
			AddSetting(new BlockElementUInt8(this, 19, "/Configuration/Settings/MMI/ECOMode/Timeout", 255, 1, 255));
			// The four-byte PIN string occupies bytes 20 to 23, so the failed-attempt counter
			// starts at 24.
			AddSetting(new BlockElementString(this, 20, 4, "/Configuration/Settings/MMI/Startup/Authentification/Pin", ""));
			AddSetting(new BlockElementUInt8(this, 24, "/Configuration/Settings/MMI/Startup/Authentification/FailedAuthCount", 0, 0, 10));
			// Day and Month take a four-byte array after the default 255, where most elements take
			// two numbers.
			AddSetting(new BlockElementUInt8(this, 25, "/Configuration/Settings/MMI/Startup/Authentification/NextAllowedLogin/Day", 255, new byte[] { 1, 31, 255, 255 }));
			AddSetting(new BlockElementUInt8(this, 26, "/Configuration/Settings/MMI/Startup/Authentification/NextAllowedLogin/Month", 255, new byte[] { 1, 12, 255, 255 }));
			// The year is big-endian across bytes 27 and 28, so the default 255 is written as 0x00
			// then 0xFF.
			AddSetting(new BlockElementUInt16(this, 27, ByteOrder.BigEndian, "/Configuration/Settings/MMI/Startup/Authentification/NextAllowedLogin/Year", 255));
			// The keylock byte sits at the end, at 29, so every earlier offset stays the same as
			// in version 3.
			AddSetting(new BlockElementUInt8(this, 29, "/Configuration/Settings/MMI/Keylock/Mode", 0, 0, 1));
			// The values 0 to 4 match the Alarm/Mode range and the five flag bits in byte 4.
			AddCapability("/Configuration/Capabilities/MMI/Alarm/Supported", new byte[] { 0, 1, 2, 3, 4 });
		}
	}
}
