/*
 * Maps a nine-byte settings record, given to the base as 0x3800, 13 and 9, onto configuration
 * paths by registering one element per field in the constructor. Each element names a byte offset,
 * a path and a default, and most also give a minimum and maximum. Single-bit flags take 0 to 1. A
 * final capability entry adds a fixed value under a Capabilities path, not a Settings one.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block3800_V13 : Block
    {
        public Block3800_V13() :
               base(0x3800, 13, 9)
        {
            // Byte 0 is fully packed: a three-bit field at bit 0 holds 0 to 7, then five one-bit
            // flags fill bits 3 to 7.
            AddSetting(new BlockElementBitfield(this,0, 0, 3, "/Configuration/Settings/MMI/Contrast", 0x03, 0, 7));
            AddSetting(new BlockElementBitfield(this,0, 3, 1, "/Configuration/Settings/MMI/Backlight/Mode", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,0, 4, 1, "/Configuration/Settings/MMI/Keylock/Mode", 0, 0, 1));
            AddSetting(new BlockElementBitfield(this,0, 5, 1, "/Configuration/Settings/MMI/OutOfRange/Audio", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,0, 6, 1, "/Configuration/Settings/MMI/Feedback/Click", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,0, 7, 1, "/Configuration/Settings/MMI/Feedback/Beep", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,1, 0, 1, "/Configuration/Settings/MMI/Feedback/Vibration", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,1, 1, 1, "/Configuration/Settings/MMI/Vibrator/Enable", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,1, 2, 1, "/Configuration/Settings/MMI/Message/Reminder/Custom/Enable", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,1, 3, 1, "/Configuration/Settings/MMI/Message/Reminder/Flash", 1, 0, 1));
            // Byte 1 uses only bits 0 to 4, and bits 5 to 7 have no element here.
            AddSetting(new BlockElementBitfield(this,1, 4, 1, "/Configuration/Settings/MMI/ECOMode/Enable", 0, 0, 1));
            // This big-endian 16-bit value covers bytes 2 and 3, so the default 180 is stored as
            // 0x00 0xB4 and the maximum 3600 as 0x0E 0x10.
            AddSetting(new BlockElementUInt16(this,2, ByteOrder.BigEndian, "/Configuration/Settings/MMI/Message/Reminder/Custom/Interval", 180, 1, 3600));
            AddSetting(new BlockElementUInt8(this,4, "/Configuration/Settings/MMI/Message/Reminder/Custom/Repetition", 0x01, 0x01, 0xff));
            AddSetting(new BlockElementUInt8(this,5, "/Configuration/Settings/MMI/Battery/ReminderInterval", 12, 1, 0xff));
            AddSetting(new BlockElementUInt8(this,6, "/Configuration/Settings/MMI/Backlight/Timeout", 30, 1, 0xff));
            AddSetting(new BlockElementUInt8(this,7, "/Configuration/Settings/MMI/ECOMode/Timeout", 30, 1, 0xff));
            AddSetting(new BlockElementBitfield(this,8, 0, 1, "/Configuration/Settings/MMI/Message/WordWrap", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,8, 1, 1, "/Configuration/Settings/MMI/Message/Preview/Fixtext", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,8, 2, 1, "/Configuration/Settings/MMI/Message/SmoothScrolling", 0, 0, 1));
            // This three-bit field at bits 3 to 5 takes a byte array where the other bitfields
            // take a minimum and maximum.
            AddSetting(new BlockElementBitfield(this,8, 3, 3, "/Configuration/Settings/MMI/Message/Fontsize", 0, new byte[] { 0, 2, 4, 4, 7, 7 }));
            AddSetting(new BlockElementBitfield(this,8, 6, 2, "/Configuration/Settings/MMI/Orientation", 0, 0, 3));

            AddCapability("/Configuration/Capabilities/MMI/Message/Reminder/Custom/Interval/Step", 10);
        }
    }
}
