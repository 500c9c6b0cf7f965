/*
 * Describes the eight-byte MMI block of layout version 9 by registering one element per setting
 * path in byte order, plus the same fixed interval-step capability as version 8. Every offset,
 * width and value given after a path matches the corresponding entry of version 8, so a setting
 * read from either layout ends up under the same path.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	/// <summary>
	/// Layout version 9, written from its siblings (the tree holds no description of it): the
	/// first eight bytes of version 8 without the pager lock, which leaves the 8-byte layout that
	/// versions 10 and 11 have; the authentication bytes of versions 7 and 8 are gone.
	/// </summary>
	internal class Block3800_V9 : Block
	{
		/// <summary>
		/// A length of 8 ends right after the ECO mode timeout at offset 7; no element lies beyond
		/// it.
		/// </summary>
		public Block3800_V9() : base(BlockInfo.MMI, 9, 8)
		{
			// Byte 0 starts at bit 1 here; bits 0 and 7 carry no setting in this layout.
			AddSetting(new BlockElementBitfield(this, 0, 1, 3, "/Configuration/Settings/MMI/Contrast", 3, 0, 7));
			AddSetting(new BlockElementBitfield(this, 0, 4, 1, "/Configuration/Settings/MMI/Backlight/Mode", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0, 5, 1, "/Configuration/Settings/MMI/Keylock/Mode", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 0, 6, 1, "/Configuration/Settings/MMI/OutOfRange/Audio", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 1, 0, 3, "/Configuration/Settings/MMI/Message/Fontsize", 0));
			AddSetting(new BlockElementBitfield(this, 1, 3, 1, "/Configuration/Settings/MMI/Message/WordWrap", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 1, 4, 1, "/Configuration/Settings/MMI/Feedback/Click", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 1, 5, 1, "/Configuration/Settings/MMI/Feedback/Beep", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 1, 6, 1, "/Configuration/Settings/MMI/Feedback/Vibration", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 1, 7, 1, "/Configuration/Settings/MMI/Vibrator/Enable", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 2, 0, 1, "/Configuration/Settings/MMI/Message/Reminder/Custom/Enable", 1, 0, 1));
			AddSetting(new BlockElementBitfield(this, 2, 1, 1, "/Configuration/Settings/MMI/Message/Reminder/Flash", 1, 0, 1));
			// Byte 2 uses only bits 0–2; bits 3–7 carry no setting.
			AddSetting(new BlockElementBitfield(this, 2, 2, 1, "/Configuration/Settings/MMI/ECOMode/Enable", 0, 0, 1));
			AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/MMI/Message/Reminder/Custom/Interval", 18, 1, 255));
			AddSetting(new BlockElementUInt8(this, 4, "/Configuration/Settings/MMI/Message/Reminder/Custom/Repetition", 1, 1, 255));
			AddSetting(new BlockElementUInt8(this, 5, "/Configuration/Settings/MMI/Battery/ReminderInterval", 12, 1, 255));
			AddSetting(new BlockElementUInt8(this, 6, "/Configuration/Settings/MMI/Backlight/Timeout", 30, 1, 255));
			AddSetting(new BlockElementUInt8(this, 7, "/Configuration/Settings/MMI/ECOMode/Timeout", 255, 1, 255));
			// The capability is not tied to a byte, so the shorter block does not affect it.
			AddCapability("/Configuration/Capabilities/MMI/Message/Reminder/Custom/Interval/Step", 10);
		}
	}
}
