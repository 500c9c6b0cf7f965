/*
 * Maps a fixed 0x1C-byte block, passed to the base as 0x4500 and 2, onto configuration paths. Each
 * AddSetting call ties one element to a byte offset, a path and a default, and AddCapability
 * records the frequency type as PLL. The offsets follow one another without gaps from 0x00 to
 * 0x1B, so the elements fill exactly the 0x1C bytes handed to the base constructor.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block4500_V2 : Block
    {
        public Block4500_V2()
            : base(0x4500, 2, 0x1C)
        {
            AddSetting(new BlockElementUInt8(this, 0x00, "/Configuration/Settings/Radio/Tuning/PwmCalibration", 0x64));
            // Three 6-byte binary entries sit back to back at 0x01, 0x07 and 0x0D, one per tuning
            // range, so the last one ends at 0x12, just before the Int16 at 0x13.
            AddSetting(new BlockElementBinary(this, 0x01, 6, "/Configuration/Settings/Radio/Tuning/Lower/Pll", 0x00, 0x68, 0x13, 0x08, 0xE0, 0xD0));
            AddSetting(new BlockElementBinary(this, 0x07, 6, "/Configuration/Settings/Radio/Tuning/Middle/Pll", 0x00, 0x68, 0x13, 0x08, 0xE4, 0x70));
            AddSetting(new BlockElementBinary(this, 0x0D, 6, "/Configuration/Settings/Radio/Tuning/Upper/Pll", 0x00, 0x68, 0x13, 0x08, 0xE8, 0x10));
            // Both clock adjustments are two-byte big-endian values, at 0x13 and 0x15, which
            // leaves 0x17 free for the signed battery byte.
            AddSetting(new BlockElementInt16(this, 0x13, ByteOrder.BigEndian, "/Configuration/Settings/Radio/Tuning/FrequencyAdjustmentClkNormal", 0xF6));
            AddSetting(new BlockElementInt16(this, 0x15, ByteOrder.BigEndian, "/Configuration/Settings/Radio/Tuning/FrequencyAdjustmentClkTuned", 0x63));
            AddSetting(new BlockElementInt8(this, 0x17, "/Configuration/Settings/Power/BatteryCompensation", 0));
            // Six flags share byte 0x18 and differ only in the position argument, 0 to 5. A new
            // flag in this byte needs a position that none of these uses.
            AddSetting(new BlockElementBitfield(this, 0x18, 0, 1, "/Configuration/Settings/Radio/Tuning/Lower/ClockTuning/CPU", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementBitfield(this, 0x18, 1, 1, "/Configuration/Settings/Radio/Tuning/Middle/ClockTuning/CPU", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementBitfield(this, 0x18, 2, 1, "/Configuration/Settings/Radio/Tuning/Upper/ClockTuning/CPU", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementBitfield(this, 0x18, 3, 1, "/Configuration/Settings/Radio/Tuning/Lower/ClockTuning/TTS", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementBitfield(this, 0x18, 4, 1, "/Configuration/Settings/Radio/Tuning/Middle/ClockTuning/TTS", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementBitfield(this, 0x18, 5, 1, "/Configuration/Settings/Radio/Tuning/Upper/ClockTuning/TTS", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementUInt8(this, 0x19, "/Configuration/Settings/Radio/Tuning/Lower/AntennaTuning", 0x00));
            AddSetting(new BlockElementUInt8(this, 0x1A, "/Configuration/Settings/Radio/Tuning/Middle/AntennaTuning", 0x80));
            AddSetting(new BlockElementUInt8(this, 0x1B, "/Configuration/Settings/Radio/Tuning/Upper/AntennaTuning", 0xFF));
            AddCapability("/Configuration/Capabilities/Frequency/Type", "PLL");
        }
    }
}
