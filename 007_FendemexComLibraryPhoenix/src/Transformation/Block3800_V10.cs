/*
 * Version 10 of block 0x3800 packs the on/off MMI settings into bit fields. Contrast and five
 * flags fill byte 0, five more flags use bits 0 to 4 of byte 1, and the remaining values take
 * whole bytes. The custom reminder interval is a big-endian 16-bit value, and the interval step
 * capability is 1. Pager lock, alarm mode, font size and word wrap have no element here.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Data;
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
/// <summary>
/// Block 3800 MMI Settings
/// </summary>
/// <remarks>
/// Doc: Specification.Phoenix_SPCS-03.Block3800.mht Version: 10
/// </remarks>
internal class Block3800_V10 : Block
{
	#region Constructor
	/// <summary>
	/// 0x0A is version 10; the 8 bytes are offsets 0 to 7, with the 16-bit interval using bytes 2
	/// and 3.
	/// </summary>
	public Block3800_V10() : base(0x3800, 0x0A, 0x08)
	{
		// Bit fields are given as byte, first bit and width: contrast takes bits 0 to 2 of byte 0,
		// and a 3-bit width holds exactly 0..7.
		AddSetting(new BlockElementBitfield(this, 0x00, 0, 3, "/Configuration/Settings/MMI/Contrast", 0x03, 0x00, 0x07));
		AddSetting(new BlockElementBitfield(this, 0x00, 3, 1, "/Configuration/Settings/MMI/Backlight/Mode", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x00, 4, 1, "/Configuration/Settings/MMI/Keylock/Mode", 0x00, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x00, 5, 1, "/Configuration/Settings/MMI/OutOfRange/Audio", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x00, 6, 1, "/Configuration/Settings/MMI/Feedback/Click", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x00, 7, 1, "/Configuration/Settings/MMI/Feedback/Beep", 0x01, 0x00, 0x01));
		// Byte 1 uses bits 0 to 4; bits 5 to 7 are not assigned.
		AddSetting(new BlockElementBitfield(this, 0x01, 0x00, 0x01, "/Configuration/Settings/MMI/Feedback/Vibration", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x01, 0x01, 0x01, "/Configuration/Settings/MMI/Vibrator/Enable", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x01, 0x02, 0x01, "/Configuration/Settings/MMI/Message/Reminder/Custom/Enable", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x01, 0x03, 0x01, "/Configuration/Settings/MMI/Message/Reminder/Flash", 0x01, 0x00, 0x01));
		AddSetting(new BlockElementBitfield(this, 0x01, 0x04, 0x01, "/Configuration/Settings/MMI/ECOMode/Enable", 0x01, 0x00, 0x01));
		// This is big-endian over bytes 2 and 3: the default 180 is 0x00B4, stored as 0x00 then
		// 0xB4. The maximum 3600 needs both bytes, since one byte stops at 255.
		AddSetting(new BlockElementUInt16(this, 0x02, ByteOrder.BigEndian, "/Configuration/Settings/MMI/Message/Reminder/Custom/Interval", 180, 1, 3600));
		AddSetting(new BlockElementUInt8(this, 0x04, "/Configuration/Settings/MMI/Message/Reminder/Custom/Repetition", 0x01, 0x01, 0xFF));
		AddSetting(new BlockElementUInt8(this, 0x05, "/Configuration/Settings/MMI/Battery/ReminderInterval", 0x0C, 0x01, 0xFF));
		AddSetting(new BlockElementUInt8(this, 0x06, "/Configuration/Settings/MMI/Backlight/Timeout", 0x1E, 0x01, 0xFF));
		// The default is 0x1E (30) here, where versions 0 and 1 defaulted the ECO timeout to 0xFF.
		AddSetting(new BlockElementUInt8(this, 0x07, "/Configuration/Settings/MMI/ECOMode/Timeout", 0x1E, 0x01, 0xFF));
		AddCapability("/Configuration/Capabilities/MMI/Message/Reminder/Custom/Interval/Step", 1);
	}
	#endregion /* Constructor */
} /* class Block3800_V10 */
} /* namespace */
/* EOF */
