/*
 * Lays out block 0x3800 version 0 as nineteen single-byte MMI settings at offsets 0x00 to 0x12.
 * Each has a default, and most also have an allowed minimum and maximum. The supported alarm modes
 * are published as a capability, and there is no Relation override in this class.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Data;
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
/// <summary>
/// Block 3800 MMI Settings
/// </summary>
/// <remarks>
/// Doc: Specification.Phoenix_SPCS-03.Block3800.mht Version: 00
/// </remarks>
internal class Block3800_V0 : Block
{
	#region Constructor
	/// <summary>
	/// 0x13 is 19, one byte for each offset 0x00 through 0x12.
	/// </summary>
	public Block3800_V0() : base(0x3800, 0x00, 0x13)
	{
		AddSetting(new BlockElementUInt8(this, 0x00, "/Configuration/Settings/MMI/Pagerlock/Mode", 0x00, 0x00, 0x01));
		AddSetting(new BlockElementUInt8(this, 0x01, "/Configuration/Settings/MMI/Contrast", 0x03, 0x00, 0x07));
		AddSetting(new BlockElementUInt8(this, 0x02, "/Configuration/Settings/MMI/Backlight/Mode", 0x01, 0x00, 0x01));
		// The range 0..3 matches the four values listed in the Alarm/Supported capability at the
		// end.
		AddSetting(new BlockElementUInt8(this, 0x03, "/Configuration/Settings/MMI/Alarm/Mode", 0x00, 0x00, 0x03));
		AddSetting(new BlockElementUInt8(this, 0x04, "/Configuration/Settings/MMI/Keylock/Mode", 0x00, 0x00, 0x01));
		// Fontsize, Reminder Interval and Repetition, Menu Timeout and Backlight Timeout pass no
		// minimum and maximum, unlike the other fields.
		AddSetting(new BlockElementUInt8(this, 0x05, "/Configuration/Settings/MMI/Message/Fontsize", 0x00));
		AddSetting(new BlockElementUInt8(this, 0x06, "/Configuration/Settings/MMI/Message/WordWrap", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementUInt8(this, 0x07, "/Configuration/Settings/MMI/Feedback/Click", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementUInt8(this, 0x08, "/Configuration/Settings/MMI/Feedback/Beep", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementUInt8(this, 0x09, "/Configuration/Settings/MMI/Feedback/Vibration", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementUInt8(this, 0x0A, "/Configuration/Settings/MMI/OutOfRange/Audio", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementUInt8(this, 0x0B, "/Configuration/Settings/MMI/Message/Reminder/Audio", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementUInt8(this, 0x0C, "/Configuration/Settings/MMI/Message/Reminder/Light", 0x01, 0x00, 0x01));
		// 0x12 is 18 decimal.
		AddSetting(new BlockElementUInt8(this, 0x0D, "/Configuration/Settings/MMI/Message/Reminder/Interval", 0x12));
		AddSetting(new BlockElementUInt8(this, 0x0E, "/Configuration/Settings/MMI/Message/Reminder/Repetition", 0x00));
		// A minimum of 1 keeps this interval from being zero; the default 0x0C is 12.
		AddSetting(new BlockElementUInt8(this, 0x0F, "/Configuration/Settings/MMI/Battery/ReminderInterval", 0x0C, 0x01, 0xFF));
		AddSetting(new BlockElementUInt8(this, 0x10, "/Configuration/Settings/MMI/Menu/Timeout", 0x14));
		AddSetting(new BlockElementUInt8(this, 0x11, "/Configuration/Settings/MMI/Backlight/Timeout", 0x1E));
		// The default 0xFF is 255, the top of the 1..255 range.
		AddSetting(new BlockElementUInt8(this, 0x12, "/Configuration/Settings/MMI/ECOMode/Timeout", 0xFF, 0x01, 0xFF));
		AddCapability("/Configuration/Capabilities/MMI/Alarm/Supported", new Byte[] { (byte)0x00, (byte)0x01, (byte)0x02, (byte)0x03 });
	}
	#endregion /* Constructor */
} /* class Block3800_V0 */
} /* namespace */
/* EOF */
