/*
 * Describes an eight-byte settings record (base arguments 0x3800, 18 and 8) by registering each
 * field's byte offset, bit range, path, default and bounds, plus one capability value. It follows
 * the Block3800_V14 arrangement, with the one-byte reminder interval and no byte 8. Unlike that
 * layout, it fills bit 0 of byte 0 with the OutOfRange/Repeating flag.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block3800_V18 : Block
    {
        public Block3800_V18() :
               base(0x3800, 18, 8)
        {
            // Repeating defaults to 0 and sits in bit 0, just below the contrast field that starts
            // at bit 1.
            AddSetting(new BlockElementBitfield(this,0, 0, 1, "/Configuration/Settings/MMI/OutOfRange/Repeating", 0, 0, 1));
            AddSetting(new BlockElementBitfield(this,0, 1, 3, "/Configuration/Settings/MMI/Contrast", 0x03, 0, 7));
            AddSetting(new BlockElementBitfield(this,0, 4, 1, "/Configuration/Settings/MMI/Backlight/Mode", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,0, 5, 1, "/Configuration/Settings/MMI/Keylock/Mode", 0, 0, 1));
            AddSetting(new BlockElementBitfield(this,0, 6, 1, "/Configuration/Settings/MMI/OutOfRange/Audio", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,0, 7, 1, "/Configuration/Settings/MMI/OutOfRange/Enable", 1, 0, 1));
            // Font size has only a default of 0 here, while Block3800_V19 gives it a byte array.
            AddSetting(new BlockElementBitfield(this,1, 0, 3, "/Configuration/Settings/MMI/Message/Fontsize", 0));
            AddSetting(new BlockElementBitfield(this,1, 3, 1, "/Configuration/Settings/MMI/Message/WordWrap", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,1, 4, 1, "/Configuration/Settings/MMI/Feedback/Click", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,1, 5, 1, "/Configuration/Settings/MMI/Feedback/Beep", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,1, 6, 1, "/Configuration/Settings/MMI/Feedback/Vibration", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,1, 7, 1, "/Configuration/Settings/MMI/Vibrator/Enable", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,2, 0, 1, "/Configuration/Settings/MMI/Message/Reminder/Custom/Enable", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,2, 1, 1, "/Configuration/Settings/MMI/Message/Reminder/Flash", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,2, 2, 1, "/Configuration/Settings/MMI/ECOMode/Enable", 0, 0, 1));
            // This interval is a single byte with range 1 to 255 and default 18, unlike the 16-bit
            // big-endian field in the longer layouts.
            AddSetting(new BlockElementUInt8(this,3, "/Configuration/Settings/MMI/Message/Reminder/Custom/Interval", 18,1, 0xff));
            AddSetting(new BlockElementUInt8(this,4, "/Configuration/Settings/MMI/Message/Reminder/Custom/Repetition", 0x01, 0x01, 0xff));
            AddSetting(new BlockElementUInt8(this,5, "/Configuration/Settings/MMI/Battery/ReminderInterval", 12, 1, 0xff));
            AddSetting(new BlockElementUInt8(this,6, "/Configuration/Settings/MMI/Backlight/Timeout", 30, 1, 0xff));
            // The default 0xff is both the upper bound and the maximum a single byte can hold.
            AddSetting(new BlockElementUInt8(this,7, "/Configuration/Settings/MMI/ECOMode/Timeout", 0xff, 1, 0xff));

            AddCapability("/Configuration/Capabilities/MMI/Message/Reminder/Custom/Interval/Step", 10);
        }
    }
}
