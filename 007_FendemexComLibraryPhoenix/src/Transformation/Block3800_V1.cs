/*
 * Version 1 of block 0x3800 keeps the byte-per-setting layout of version 0 but splits the single
 * menu timeout into navigation and dialog timeouts at 0x10 and 0x11. The backlight and ECO
 * timeouts therefore move up one offset each. Alarm mode gains a fifth value, 4, which is also the
 * new default, and the supported-alarm capability lists it.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Data;
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
/// <summary>
/// Block 3800 MMI Settings
/// </summary>
/// <remarks>
/// Doc: Specification.Phoenix_SPCS-03.Block3800.mht Version: 01
/// </remarks>
internal class Block3800_V1 : Block
{
	#region Constructor
	/// <summary>
	/// 0x14 is 20 bytes, offsets 0x00 through 0x13.
	/// </summary>
	public Block3800_V1() : base(0x3800, 0x01, 0x14)
	{
		AddSetting(new BlockElementUInt8(this, 0x00, "/Configuration/Settings/MMI/Pagerlock/Mode", 0x00, 0x00, 0x01));
		AddSetting(new BlockElementUInt8(this, 0x01, "/Configuration/Settings/MMI/Contrast", 0x03, 0x00, 0x07));
		AddSetting(new BlockElementUInt8(this, 0x02, "/Configuration/Settings/MMI/Backlight/Mode", 0x01, 0x00, 0x01));
		// The default 4 is the new top of the 0..4 range and appears in the capability array
		// below.
		AddSetting(new BlockElementUInt8(this, 0x03, "/Configuration/Settings/MMI/Alarm/Mode", 0x04, 0x00, 0x04));
		AddSetting(new BlockElementUInt8(this, 0x04, "/Configuration/Settings/MMI/Keylock/Mode", 0x00, 0x00, 0x01));
		AddSetting(new BlockElementUInt8(this, 0x05, "/Configuration/Settings/MMI/Message/Fontsize", 0x00));
		AddSetting(new BlockElementUInt8(this, 0x06, "/Configuration/Settings/MMI/Message/WordWrap", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementUInt8(this, 0x07, "/Configuration/Settings/MMI/Feedback/Click", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementUInt8(this, 0x08, "/Configuration/Settings/MMI/Feedback/Beep", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementUInt8(this, 0x09, "/Configuration/Settings/MMI/Feedback/Vibration", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementUInt8(this, 0x0A, "/Configuration/Settings/MMI/OutOfRange/Audio", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementUInt8(this, 0x0B, "/Configuration/Settings/MMI/Message/Reminder/Audio", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementUInt8(this, 0x0C, "/Configuration/Settings/MMI/Message/Reminder/Light", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementUInt8(this, 0x0D, "/Configuration/Settings/MMI/Message/Reminder/Interval", 0x12));
		AddSetting(new BlockElementUInt8(this, 0x0E, "/Configuration/Settings/MMI/Message/Reminder/Repetition", 0x00));
		AddSetting(new BlockElementUInt8(this, 0x0F, "/Configuration/Settings/MMI/Battery/ReminderInterval", 0x0C, 0x01, 0xFF));
		// Offsets 0x10 and 0x11 now hold two timeouts with defaults 3 and 0x14 (20), where version
		// 0 had one menu timeout.
		AddSetting(new BlockElementUInt8(this, 0x10, "/Configuration/Settings/MMI/Menu/NavigationTimeout", 0x03));
		AddSetting(new BlockElementUInt8(this, 0x11, "/Configuration/Settings/MMI/Menu/DialogTimeout", 0x14));
		// These sit one byte later than in version 0: 0x12 and 0x13 instead of 0x11 and 0x12.
		AddSetting(new BlockElementUInt8(this, 0x12, "/Configuration/Settings/MMI/Backlight/Timeout", 0x1E));
		AddSetting(new BlockElementUInt8(this, 0x13, "/Configuration/Settings/MMI/ECOMode/Timeout", 0xFF, 0x01, 0xFF));
		// Five entries, 0 to 4, matching the Alarm/Mode range above.
		AddCapability("/Configuration/Capabilities/MMI/Alarm/Supported", new Byte[] { (byte)0x00, (byte)0x01, (byte)0x02, (byte)0x03, (byte)0x04 });
	}
	#endregion /* Constructor */
} /* class Block3800_V1 */
} /* namespace */
/* EOF */
