/*
 * Registers the layout of an eight-byte settings record, passed to the base as 0x3800, 14 and 8,
 * by adding one element per field with its offset, path, default and bounds. Unlike Block3800_V13,
 * the custom reminder interval is a single byte and contrast starts at bit 1. It adds
 * OutOfRange/Enable and has no Orientation, Preview/Fixtext or SmoothScrolling fields. One
 * capability value closes the constructor.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block3800_V14 : Block
    {
        public Block3800_V14() :
               base(0x3800, 14, 8)
        {
            // Contrast occupies bits 1 to 3 of byte 0, and bit 0 has no element in this layout.
            AddSetting(new BlockElementBitfield(this,0, 1, 3, "/Configuration/Settings/MMI/Contrast", 0x03, 0, 7));
            AddSetting(new BlockElementBitfield(this,0, 4, 1, "/Configuration/Settings/MMI/Backlight/Mode", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,0, 5, 1, "/Configuration/Settings/MMI/Keylock/Mode", 0, 0, 1));
            AddSetting(new BlockElementBitfield(this,0, 6, 1, "/Configuration/Settings/MMI/OutOfRange/Audio", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,0, 7, 1, "/Configuration/Settings/MMI/OutOfRange/Enable", 1, 0, 1));
            // Font size sits in bits 0 to 2 of byte 1 and is given only a default, with no range
            // or byte array.
            AddSetting(new BlockElementBitfield(this,1, 0, 3, "/Configuration/Settings/MMI/Message/Fontsize", 0));
            AddSetting(new BlockElementBitfield(this,1, 3, 1, "/Configuration/Settings/MMI/Message/WordWrap", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,1, 4, 1, "/Configuration/Settings/MMI/Feedback/Click", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,1, 5, 1, "/Configuration/Settings/MMI/Feedback/Beep", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,1, 6, 1, "/Configuration/Settings/MMI/Feedback/Vibration", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,1, 7, 1, "/Configuration/Settings/MMI/Vibrator/Enable", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,2, 0, 1, "/Configuration/Settings/MMI/Message/Reminder/Custom/Enable", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,2, 1, 1, "/Configuration/Settings/MMI/Message/Reminder/Flash", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,2, 2, 1, "/Configuration/Settings/MMI/ECOMode/Enable", 0, 0, 1));
            // This field is one byte, so the interval range is 1 to 255 with default 18, whereas
            // the 16-bit layouts allow up to 3600.
            AddSetting(new BlockElementUInt8(this,3, "/Configuration/Settings/MMI/Message/Reminder/Custom/Interval", 18,1, 0xff));
            AddSetting(new BlockElementUInt8(this,4, "/Configuration/Settings/MMI/Message/Reminder/Custom/Repetition", 0x01, 0x01, 0xff));
            AddSetting(new BlockElementUInt8(this,5, "/Configuration/Settings/MMI/Battery/ReminderInterval", 12, 1, 0xff));
            AddSetting(new BlockElementUInt8(this,6, "/Configuration/Settings/MMI/Backlight/Timeout", 30, 1, 0xff));
            // The default 0xff equals the upper bound, which is the largest value one byte holds.
            AddSetting(new BlockElementUInt8(this,7, "/Configuration/Settings/MMI/ECOMode/Timeout", 0xff, 1, 0xff));

            AddCapability("/Configuration/Capabilities/MMI/Message/Reminder/Custom/Interval/Step", 10);
        }
    }
}
