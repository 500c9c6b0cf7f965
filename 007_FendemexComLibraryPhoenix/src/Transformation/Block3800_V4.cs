/*
 * Defines version 4 of the MMI settings block in 20 bytes. Compared with version 3, it drops the
 * PIN and login fields, puts a keylock byte at offset 4, merges the two menu timeouts into one,
 * and moves the alarm flags to byte 19. The constructor gives the base the block kind, 4 and 20,
 * then registers the elements by ascending offset and adds one capability.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block3800_V4 : Block
	{
		/// <summary>
		/// The 20 is one past offset 19, the last byte this table uses.
		/// </summary>
		public Block3800_V4() : base(BlockInfo.MMI, 4, 20)
		{
			AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/MMI/Pagerlock/Mode", 0, 0, 1));
			AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/MMI/Contrast", 3, 0, 7));
			AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/MMI/Backlight/Mode", 1, 0, 1));
			// Alarm/Mode ranges from 0 to 3 here and starts at 0. Its four values match the four
			// flag bits in byte 19 and the four capability values below.
			AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/MMI/Alarm/Mode", 0, 0, 3));
			AddSetting(new BlockElementUInt8(this, 4, "/Configuration/Settings/MMI/Keylock/Mode", 0, 0, 1));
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
			// A single menu timeout at offset 16 replaces the separate navigation and dialog bytes
			// that versions 2 and 3 use.
			AddSetting(new BlockElementUInt8(this, 16, "/Configuration/Settings/MMI/Menu/Timeout", 20));
			AddSetting(new BlockElementUInt8(this, 17, "/Configuration/Settings/MMI/Backlight/Timeout", 30));
			AddSetting(new BlockElementUInt8(this, 18, "/Configuration/Settings/MMI/ECOMode/Timeout", 255, 1, 255));
			// Four one-bit flags sit at bits 0 to 3 of byte 19. Bit n is paired with Path index n,
			// and each flag defaults to 1.
			AddSetting(new BlockElementBitfield(this, 19, 0, 1, Path("/Configuration/Settings/MMI/Alarm/Available/Mode{0}", 0), 1));
			AddSetting(new BlockElementBitfield(this, 19, 1, 1, Path("/Configuration/Settings/MMI/Alarm/Available/Mode{0}", 1), 1));
			AddSetting(new BlockElementBitfield(this, 19, 2, 1, Path("/Configuration/Settings/MMI/Alarm/Available/Mode{0}", 2), 1));
			AddSetting(new BlockElementBitfield(this, 19, 3, 1, Path("/Configuration/Settings/MMI/Alarm/Available/Mode{0}", 3), 1));

			// The values 0 to 3 repeat the Alarm/Mode range and the four flag bits above.
			AddCapability("/Configuration/Capabilities/MMI/Alarm/Supported", new byte[] { 0, 1, 2, 3 });
		}
	}
}
