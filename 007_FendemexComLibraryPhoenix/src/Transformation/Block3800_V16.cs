/*
 * Registers an element for each field of a ten-byte settings record (base arguments 0x3800, 16 and
 * 10), binding byte and bit positions to configuration paths with defaults and bounds, and adds
 * one capability value. It keeps the Block3800_V15 layout for bytes 0 to 8 and adds relay alarm
 * settings. These are a mode flag in a spare bit of byte 1 and a duration in a new trailing byte.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block3800_V16 : Block
    {
        public Block3800_V16() :
               base(0x3800, 16, 10)
        {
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
            AddSetting(new BlockElementBitfield(this,1, 4, 1, "/Configuration/Settings/MMI/ECOMode/Enable", 0, 0, 1));
            AddSetting(new BlockElementBitfield(this,1, 5, 1, "/Configuration/Settings/MMI/OutOfRange/Enable", 1, 0, 1));
            // Relay mode takes bit 6 of byte 1 and defaults to 0, while bit 7 is still unassigned.
            AddSetting(new BlockElementBitfield(this,1, 6, 1, "/Configuration/Settings/MMI/Alarm/Relay/Mode", 0, 0, 1));
            AddSetting(new BlockElementUInt16(this,2, ByteOrder.BigEndian, "/Configuration/Settings/MMI/Message/Reminder/Custom/Interval", 180, 1, 3600));
            AddSetting(new BlockElementUInt8(this,4, "/Configuration/Settings/MMI/Message/Reminder/Custom/Repetition", 0x01, 0x01, 0xff));
            AddSetting(new BlockElementUInt8(this,5, "/Configuration/Settings/MMI/Battery/ReminderInterval", 12, 1, 0xff));
            AddSetting(new BlockElementUInt8(this,6, "/Configuration/Settings/MMI/Backlight/Timeout", 30, 1, 0xff));
            AddSetting(new BlockElementUInt8(this,7, "/Configuration/Settings/MMI/ECOMode/Timeout", 30, 1, 0xff));
            AddSetting(new BlockElementBitfield(this,8, 0, 1, "/Configuration/Settings/MMI/Message/WordWrap", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,8, 1, 1, "/Configuration/Settings/MMI/Message/Preview/Fixtext", 1, 0, 1));
            AddSetting(new BlockElementBitfield(this,8, 2, 1, "/Configuration/Settings/MMI/Message/SmoothScrolling", 0, 0, 1));
            // The byte array takes the place of the minimum and maximum that the other bitfields
            // use.
            AddSetting(new BlockElementBitfield(this,8, 3, 3, "/Configuration/Settings/MMI/Message/Fontsize", 0, new byte[] { 0, 2, 4, 4, 7, 7 }));
            AddSetting(new BlockElementBitfield(this,8, 6, 2, "/Configuration/Settings/MMI/Orientation", 0, 0, 3));
            // The new last byte holds the relay duration as an unsigned byte from 1 to 255 with
            // default 30, so 0 is outside the allowed range.
            AddSetting(new BlockElementUInt8(this,9, "/Configuration/Settings/MMI/Alarm/Relay/Duration", 30, 1, 0xff));

            // The capability entry sits under a separate Capabilities path and carries only a
            // value, here 10, with no offset into the record.
            AddCapability("/Configuration/Capabilities/MMI/Message/Reminder/Custom/Interval/Step", 10);
        }
    }
}
