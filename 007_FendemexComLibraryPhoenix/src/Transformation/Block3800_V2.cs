/*
 * Describes the MMI settings block for version 2 as a fixed table of elements, each tied to a byte
 * offset and a configuration path. The constructor gives the base class the block kind, 2 and 29.
 * It then registers the elements in ascending offset order and ends with one capability list. The
 * class adds no methods, so all of its work happens at construction.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block3800_V2 : Block
	{
		/// <summary>
		/// The 29 matches the layout: the last element is a two-byte UInt16 at offset 27, so the
		/// bytes run from 0 through 28.
		/// </summary>
		public Block3800_V2() : base(BlockInfo.MMI, 2, 29)
		{
			AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/MMI/Pagerlock/Mode", 0, 0, 1));
			AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/MMI/Contrast", 3, 0, 7));
			AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/MMI/Backlight/Mode", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/MMI/Alarm/Mode", 4, 0, 4));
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
			// The four-byte string at offset 20 fills bytes 20 to 23, which is why the next
			// element starts at 24.
			AddSetting(new BlockElementString(this, 20, 4, "/Configuration/Settings/MMI/Startup/Authentification/Pin", ""));
			AddSetting(new BlockElementUInt8(this, 24, "/Configuration/Settings/MMI/Startup/Authentification/FailedAuthCount", 0, 0, 10));
			AddSetting(new BlockElementUInt8(this, 25, "/Configuration/Settings/MMI/Startup/Authentification/NextAllowedLogin/Day", 255, new byte[] { 1, 31, 255, 255 }));
			AddSetting(new BlockElementUInt8(this, 26, "/Configuration/Settings/MMI/Startup/Authentification/NextAllowedLogin/Month", 255, new byte[] { 1, 12, 255, 255 }));
			// Big-endian puts the high byte at 27 and the low byte at 28, so the default 255 is
			// stored as 0x00 followed by 0xFF.
			AddSetting(new BlockElementUInt16(this, 27, ByteOrder.BigEndian, "/Configuration/Settings/MMI/Startup/Authentification/NextAllowedLogin/Year", 255));

			// The listed values 0 to 4 line up with the 0 to 4 range given to Alarm/Mode at offset
			// 3.
			AddCapability("/Configuration/Capabilities/MMI/Alarm/Supported", new byte[] { 0, 1, 2, 3, 4 });
		}
	}
}
