/*
 * Lays out version 3 of the MMI settings block: the same 29-byte table as version 2, except that
 * byte 4 is split into five one-bit alarm flags. The constructor passes the block kind, 3 and 29
 * to the base. It registers each element with the offset it reads and ends with the alarm
 * capability list. Every element is bound in the constructor, so the instance is complete once the
 * constructor returns.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block3800_V3 : Block
	{
		/// <summary>
		/// The 29 covers offsets 0 through 28, which is where the two-byte year field that starts
		/// at 27 ends.
		/// </summary>
		public Block3800_V3() : base(BlockInfo.MMI, 3, 29)
		{
			AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/MMI/Pagerlock/Mode", 0, 0, 1));
			AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/MMI/Contrast", 3, 0, 7));
			AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/MMI/Backlight/Mode", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/MMI/Alarm/Mode", 4, 0, 4));
			// Five bitfields share byte 4, one bit each at positions 0 to 4, and each flag
			// defaults to 1. The index passed to Path equals the bit position, so bit n pairs with
			// path index n. With all five bits set, the byte holds 0b11111, which is 31.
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
			AddSetting(new BlockElementUInt8(this, 16, "/Configuration/Settings/MMI/Menu/NavigationTimeout", 3));
			AddSetting(new BlockElementUInt8(this, 17, "/Configuration/Settings/MMI/Menu/DialogTimeout", 20));
			AddSetting(new BlockElementUInt8(this, 18, "/Configuration/Settings/MMI/Backlight/Timeout", 30));
			AddSetting(new BlockElementUInt8(this, 19, "/Configuration/Settings/MMI/ECOMode/Timeout", 255, 1, 255));
			// The PIN takes four bytes, 20 to 23, so FailedAuthCount follows at 24.
			AddSetting(new BlockElementString(this, 20, 4, "/Configuration/Settings/MMI/Startup/Authentification/Pin", ""));
			// FailedAuthCount is given 0 and the bounds 0 and 10.
			AddSetting(new BlockElementUInt8(this, 24, "/Configuration/Settings/MMI/Startup/Authentification/FailedAuthCount", 0, 0, 10));
			// Day and Month pass a four-byte array where other elements pass two separate numbers
			// after the default.
			AddSetting(new BlockElementUInt8(this, 25, "/Configuration/Settings/MMI/Startup/Authentification/NextAllowedLogin/Day", 255, new byte[] { 1, 31, 255, 255 }));
			AddSetting(new BlockElementUInt8(this, 26, "/Configuration/Settings/MMI/Startup/Authentification/NextAllowedLogin/Month", 255, new byte[] { 1, 12, 255, 255 }));
			AddSetting(new BlockElementUInt16(this, 27, ByteOrder.BigEndian, "/Configuration/Settings/MMI/Startup/Authentification/NextAllowedLogin/Year", 255));

			// The values 0 to 4 match both the Alarm/Mode range at offset 3 and the five flag bits
			// in byte 4.
			AddCapability("/Configuration/Capabilities/MMI/Alarm/Supported", new byte[] { 0, 1, 2, 3, 4 });
		}
	}
}
