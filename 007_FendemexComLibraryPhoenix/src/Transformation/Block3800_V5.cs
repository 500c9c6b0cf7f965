/*
 * Describes version 5 of the MMI settings block in 21 bytes. It follows the version 4 table, with
 * the reminder entries at 11 to 14 moved under Custom and Flash paths and a vibrator switch added
 * at offset 20. Its alarm flags skip bits 3 and 4. The constructor passes the block kind, 5 and 21
 * to the base, registers every element, then adds two capabilities.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block3800_V5 : Block
	{
		/// <summary>
		/// The 21 bytes cover offsets 0 through 20, ending with the vibrator byte.
		/// </summary>
		public Block3800_V5() : base(BlockInfo.MMI, 5, 21)
		{
			AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/MMI/Pagerlock/Mode", 0, 0, 1));
			AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/MMI/Contrast", 3, 0, 7));
			AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/MMI/Backlight/Mode", 1, 0, 1));
			// Alarm/Mode receives a four-byte array here, where version 4 gives it two separate
			// bounds.
			AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/MMI/Alarm/Mode", 0, new byte[] { 0, 2, 5, 5 }));
			AddSetting(new BlockElementUInt8(this, 4, "/Configuration/Settings/MMI/Keylock/Mode", 0, 0, 1));
			AddSetting(new BlockElementUInt8(this, 5, "/Configuration/Settings/MMI/Message/Fontsize", 0));
			AddSetting(new BlockElementUInt8(this, 6, "/Configuration/Settings/MMI/Message/WordWrap", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 7, "/Configuration/Settings/MMI/Feedback/Click", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 8, "/Configuration/Settings/MMI/Feedback/Beep", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 9, "/Configuration/Settings/MMI/Feedback/Vibration", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 10, "/Configuration/Settings/MMI/OutOfRange/Audio", 1, 0, 1));
			// Offsets 11 to 14 keep their positions from version 4 but map to the Custom/Enable,
			// Flash, Custom/Interval and Custom/Repetition paths.
			AddSetting(new BlockElementUInt8(this, 11, "/Configuration/Settings/MMI/Message/Reminder/Custom/Enable", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 12, "/Configuration/Settings/MMI/Message/Reminder/Flash", 1, 0, 1));
			AddSetting(new BlockElementUInt8(this, 13, "/Configuration/Settings/MMI/Message/Reminder/Custom/Interval", 18));
			AddSetting(new BlockElementUInt8(this, 14, "/Configuration/Settings/MMI/Message/Reminder/Custom/Repetition", 0));
			AddSetting(new BlockElementUInt8(this, 15, "/Configuration/Settings/MMI/Battery/ReminderInterval", 12, 1, 255));
			AddSetting(new BlockElementUInt8(this, 16, "/Configuration/Settings/MMI/Menu/Timeout", 20));
			AddSetting(new BlockElementUInt8(this, 17, "/Configuration/Settings/MMI/Backlight/Timeout", 30));
			AddSetting(new BlockElementUInt8(this, 18, "/Configuration/Settings/MMI/ECOMode/Timeout", 255, 1, 255));
			// Bits 0, 1, 2 and 5 of byte 19 carry the flags, and no element uses bits 3 or 4. Each
			// bit number is also the index passed to Path, so bit 5 pairs with index 5.
			AddSetting(new BlockElementBitfield(this, 19, 0, 1, Path("/Configuration/Settings/MMI/Alarm/Available/Mode{0}", 0), 1));
			AddSetting(new BlockElementBitfield(this, 19, 1, 1, Path("/Configuration/Settings/MMI/Alarm/Available/Mode{0}", 1), 1));
			AddSetting(new BlockElementBitfield(this, 19, 2, 1, Path("/Configuration/Settings/MMI/Alarm/Available/Mode{0}", 2), 1));
			AddSetting(new BlockElementBitfield(this, 19, 5, 1, Path("/Configuration/Settings/MMI/Alarm/Available/Mode{0}", 5), 1));
			AddSetting(new BlockElementUInt8(this, 20, "/Configuration/Settings/MMI/Vibrator/Enable", 1, 0, 1));

			// The values 0, 1, 2 and 5 are the same numbers as the flag bits defined for byte 19.
			AddCapability("/Configuration/Capabilities/MMI/Alarm/Supported", new byte[] { 0, 1, 2, 5 }); 
			// A single number, 10, is registered as the step capability for the custom reminder
			// interval stored at offset 13.
			AddCapability("/Configuration/Capabilities/MMI/Message/Reminder/Custom/Interval/Step", 10);
		}
	}
}
