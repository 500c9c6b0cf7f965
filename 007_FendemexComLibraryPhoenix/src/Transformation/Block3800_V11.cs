/*
 * Version 11 of block 0x3800 keeps the eight-byte size of version 10 but packs the bits
 * differently. Byte 0 holds contrast in bits 1 to 3 and three flags in bits 4 to 6. Byte 1 adds
 * font size and word wrap beside the feedback flags, and byte 2 carries the reminder, flash and
 * ECO flags. The custom reminder interval shrinks to one byte at offset 3, and the interval step
 * capability becomes 10.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Data;
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
/// <summary>
/// Block 3800 MMI Settings
/// </summary>
/// <remarks>
/// Doc: Specification.Phoenix_SPCS-03.Block3800.mht Version: 11
/// </remarks>
internal class Block3800_V11 : Block
{
	#region Constructor
	/// <summary>
	/// 0x0B is version 11; offsets 0 to 7 give the 8-byte length.
	/// </summary>
	public Block3800_V11() : base(0x3800, 0x0B, 0x08)
	{
		// Contrast starts at bit 1, not bit 0 as in version 10, which leaves bits 0 and 7 of byte
		// 0 unassigned.
		AddSetting(new BlockElementBitfield(this, 0x00, 1, 3, "/Configuration/Settings/MMI/Contrast", 0x03, 0x00, 0x07));
		AddSetting(new BlockElementBitfield(this, 0x00, 4, 1, "/Configuration/Settings/MMI/Backlight/Mode", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x00, 5, 1, "/Configuration/Settings/MMI/Keylock/Mode", 0x00, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x00, 6, 1, "/Configuration/Settings/MMI/OutOfRange/Audio", 0x01, 0x00, 0x01));
		// Font size is a 3-bit field at bits 0 to 2, with default 0 and no explicit range.
		AddSetting(new BlockElementBitfield(this, 0x01, 0, 3, "/Configuration/Settings/MMI/Message/Fontsize", 0x00));
		AddSetting(new BlockElementBitfield(this, 0x01, 3, 1, "/Configuration/Settings/MMI/Message/WordWrap", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x01, 4, 1, "/Configuration/Settings/MMI/Feedback/Click", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x01, 5, 1, "/Configuration/Settings/MMI/Feedback/Beep", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x01, 6, 1, "/Configuration/Settings/MMI/Feedback/Vibration", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x01, 7, 1, "/Configuration/Settings/MMI/Vibrator/Enable", 0x01, 0x00, 0x01));
		// Byte 2 uses only bits 0 to 2.
		AddSetting(new BlockElementBitfield(this, 0x02, 0x00, 0x01, "/Configuration/Settings/MMI/Message/Reminder/Custom/Enable", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x02, 0x01, 0x01, "/Configuration/Settings/MMI/Message/Reminder/Flash", 0x01, 0x00, 0x01));
		// ECO mode defaults to 0 here, where version 10 defaulted it to 1.
		AddSetting(new BlockElementBitfield(this, 0x02, 0x02, 0x01, "/Configuration/Settings/MMI/ECOMode/Enable", 0x00, 0x00, 0x01));
		// This is one byte at 0x03 with range 1..255 and default 0x12 (18), replacing the 16-bit
		// field that version 10 spread over 0x02 and 0x03.
		AddSetting(new BlockElementUInt8(this, 0x03, "/Configuration/Settings/MMI/Message/Reminder/Custom/Interval", 0x12, 0x01, 0xFF));
		AddSetting(new BlockElementUInt8(this, 0x04, "/Configuration/Settings/MMI/Message/Reminder/Custom/Repetition", 0x01, 0x01, 0xFF));
		AddSetting(new BlockElementUInt8(this, 0x05, "/Configuration/Settings/MMI/Battery/ReminderInterval", 0x0C, 0x01, 0xFF));
		AddSetting(new BlockElementUInt8(this, 0x06, "/Configuration/Settings/MMI/Backlight/Timeout", 0x1E, 0x01, 0xFF));
		AddSetting(new BlockElementUInt8(this, 0x07, "/Configuration/Settings/MMI/ECOMode/Timeout", 0xFF, 0x01, 0xFF));
		// The step is 10 here, against 1 in version 10, paired with the narrower one-byte interval
		// above.
		AddCapability("/Configuration/Capabilities/MMI/Message/Reminder/Custom/Interval/Step", 10);
	}
	#endregion /* Constructor */
} /* class Block3800_V11 */
} /* namespace */
/* EOF */
