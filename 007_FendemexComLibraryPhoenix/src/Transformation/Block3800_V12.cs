/*
 * Version 12 of block 0x3800 returns to the version 10 packing for bytes 0 to 7, including the
 * big-endian 16-bit custom reminder interval. It appends a ninth byte holding word wrap,
 * fixed-text preview, smooth scrolling and font size. ECO mode defaults to 0 as in version 11, and
 * the interval step capability stays at 10.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Data;
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
/// <summary>
/// Block 3800 MMI Settings
/// </summary>
/// <remarks>
/// Doc: Specification.Phoenix_SPCS-03.Block3800.mht Version: 12
/// </remarks>
internal class Block3800_V12 : Block
{
	#region Constructor
	/// <summary>
	/// 0x0C is version 12; the extra byte at offset 8 makes the length 9.
	/// </summary>
	public Block3800_V12() : base(0x3800, 0x0C, 0x09)
	{
		// Bytes 0 and 1 match version 10 bit for bit, so contrast is again at bits 0 to 2.
		AddSetting(new BlockElementBitfield(this, 0x00, 0, 3, "/Configuration/Settings/MMI/Contrast", 0x03, 0x00, 0x07));
		AddSetting(new BlockElementBitfield(this, 0x00, 3, 1, "/Configuration/Settings/MMI/Backlight/Mode", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x00, 4, 1, "/Configuration/Settings/MMI/Keylock/Mode", 0x00, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x00, 5, 1, "/Configuration/Settings/MMI/OutOfRange/Audio", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x00, 6, 1, "/Configuration/Settings/MMI/Feedback/Click", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x00, 7, 1, "/Configuration/Settings/MMI/Feedback/Beep", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x01, 0x00, 0x01, "/Configuration/Settings/MMI/Feedback/Vibration", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x01, 0x01, 0x01, "/Configuration/Settings/MMI/Vibrator/Enable", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x01, 0x02, 0x01, "/Configuration/Settings/MMI/Message/Reminder/Custom/Enable", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x01, 0x03, 0x01, "/Configuration/Settings/MMI/Message/Reminder/Flash", 0x01, 0x00, 0x01));
		// The default is 0 here, where version 10 defaulted ECO mode to 1.
		AddSetting(new BlockElementBitfield(this, 0x01, 0x04, 0x01, "/Configuration/Settings/MMI/ECOMode/Enable", 0x00, 0x00, 0x01));
		// This uses the same big-endian layout as version 10 over bytes 2 and 3: 3600 is 0x0E10,
		// written 0x0E then 0x10.
		AddSetting(new BlockElementUInt16(this, 0x02, ByteOrder.BigEndian, "/Configuration/Settings/MMI/Message/Reminder/Custom/Interval", 180, 1, 3600));
		AddSetting(new BlockElementUInt8(this, 0x04, "/Configuration/Settings/MMI/Message/Reminder/Custom/Repetition", 0x01, 0x01, 0xFF));
		AddSetting(new BlockElementUInt8(this, 0x05, "/Configuration/Settings/MMI/Battery/ReminderInterval", 0x0C, 0x01, 0xFF));
		AddSetting(new BlockElementUInt8(this, 0x06, "/Configuration/Settings/MMI/Backlight/Timeout", 0x1E, 0x01, 0xFF));
		// The default is 0x1E (30), with a range of 1..255.
		AddSetting(new BlockElementUInt8(this, 0x07, "/Configuration/Settings/MMI/ECOMode/Timeout", 0x1E, 0x01, 0xFF));
		// Byte 8 holds four fields: bits 0, 1 and 2 are flags and bits 3 to 5 hold font size,
		// leaving bits 6 and 7 unassigned.
		AddSetting(new BlockElementBitfield(this, 0x08, 0x00, 0x01, "/Configuration/Settings/MMI/Message/WordWrap", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x08, 0x01, 0x01, "/Configuration/Settings/MMI/Message/Preview/Fixtext", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x08, 0x02, 0x01, "/Configuration/Settings/MMI/Message/SmoothScrolling", 0x00, 0x00, 0x01));
		// Unlike the other fields, this one passes a byte array in place of a minimum and maximum
		// pair; its 3-bit width holds values 0 to 7.
		AddSetting(new BlockElementBitfield(this, 0x08, 0x03, 0x03, "/Configuration/Settings/MMI/Message/Fontsize", 0x00, new Byte[] { (byte)0x00, (byte)0x02, (byte)0x04, (byte)0x04, (byte)0x07, (byte)0x07 }));
		// This stays at 10 as in version 11, although the interval field here matches version 10,
		// whose step capability was 1.
		AddCapability("/Configuration/Capabilities/MMI/Message/Reminder/Custom/Interval/Step", 10);
	}
	#endregion /* Constructor */
} /* class Block3800_V12 */
} /* namespace */
/* EOF */
