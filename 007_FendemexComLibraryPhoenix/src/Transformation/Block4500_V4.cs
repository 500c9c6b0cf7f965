/*
 * Lays out the 0x26-byte block passed to the base as 0x4500 and 4: one reference tuning byte, then
 * a 16-byte temperature compensation table, then for each of the lower, middle and upper ranges a
 * big-endian 32-bit frequency followed by antenna, HF1 and HF2 tuning bytes. The offsets run
 * without gaps up to 0x25, and the capability records the frequency type as PLL.v2.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block4500_V4 : Block
    {
        /// <summary>
        /// Default for the 16-byte correction entry at 0x01, and its length matches the 16 passed
        /// there. Because the field is static, every instance of this block is handed the same
        /// array.
        /// </summary>
        private static readonly byte[] DefaultTemperaturCompensationCorrection = new byte[] { 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80 };

        public Block4500_V4()
            : base(0x4500, 4, 0x26)
        {
            AddSetting(new BlockElementUInt8(this, 0x00, "/Configuration/Settings/Radio/Tuning/ReferenceTuning", 0x80));

            AddSetting(new BlockElementBinary(this, 0x01, 16, "/Configuration/Settings/Radio/TemperaturCompensation/Correction", DefaultTemperaturCompensationCorrection));

            // Each range takes seven bytes, four for the frequency and three for tuning, so the
            // ranges start at 0x11, 0x18 and 0x1F.
            AddSetting(new BlockElementUInt32(this, 0x011, ByteOrder.BigEndian, "/Configuration/Settings/Radio/Tuning/Lower/Frequency", 169100000));
            AddSetting(new BlockElementUInt8(this, 0x015, "/Configuration/Settings/Radio/Tuning/Lower/AntennaTuning", 0x40));
            AddSetting(new BlockElementUInt8(this, 0x016, "/Configuration/Settings/Radio/Tuning/Lower/HF1Tuning", 0x60));
            AddSetting(new BlockElementUInt8(this, 0x017, "/Configuration/Settings/Radio/Tuning/Lower/HF2Tuning", 0x60));

            AddSetting(new BlockElementUInt32(this, 0x018, ByteOrder.BigEndian, "/Configuration/Settings/Radio/Tuning/Middle/Frequency", 169600000));
            AddSetting(new BlockElementUInt8(this, 0x01C, "/Configuration/Settings/Radio/Tuning/Middle/AntennaTuning", 0x80));
            AddSetting(new BlockElementUInt8(this, 0x01D, "/Configuration/Settings/Radio/Tuning/Middle/HF1Tuning", 0x80));
            AddSetting(new BlockElementUInt8(this, 0x01E, "/Configuration/Settings/Radio/Tuning/Middle/HF2Tuning", 0x80));

            AddSetting(new BlockElementUInt32(this, 0x01F, ByteOrder.BigEndian, "/Configuration/Settings/Radio/Tuning/Upper/Frequency", 170100000));
            AddSetting(new BlockElementUInt8(this, 0x023, "/Configuration/Settings/Radio/Tuning/Upper/AntennaTuning", 0xC0));
            AddSetting(new BlockElementUInt8(this, 0x024, "/Configuration/Settings/Radio/Tuning/Upper/HF1Tuning", 0xA0));
            AddSetting(new BlockElementUInt8(this, 0x025, "/Configuration/Settings/Radio/Tuning/Upper/HF2Tuning", 0xA0));
            AddCapability("/Configuration/Capabilities/Frequency/Type", "PLL.v2");
        }
    }
}
