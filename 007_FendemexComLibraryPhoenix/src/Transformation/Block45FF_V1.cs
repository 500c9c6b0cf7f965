/*
 * Lays out a 10-byte block, passed to the base as 0x45FF and 1, as ten single-byte tuning values
 * at offsets 0x00 to 0x09. The first is reference tuning, followed by antenna, HF1 and HF2 tuning
 * for the lower, middle and upper ranges in turn. Paths and defaults equal those of the matching
 * bytes in Block4500_V4, but this block has no frequencies and no compensation table, and it adds
 * no capability.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block45FF_V1 : Block
    {
        public Block45FF_V1()
            : base(0x45FF, 1, 0x0A)
        {
            AddSetting(new BlockElementUInt8(this, 0x00, "/Configuration/Settings/Radio/Tuning/ReferenceTuning", 0x80));
            AddSetting(new BlockElementUInt8(this, 0x01, "/Configuration/Settings/Radio/Tuning/Lower/AntennaTuning", 0x40));
            AddSetting(new BlockElementUInt8(this, 0x02, "/Configuration/Settings/Radio/Tuning/Lower/HF1Tuning", 0x60));
            AddSetting(new BlockElementUInt8(this, 0x03, "/Configuration/Settings/Radio/Tuning/Lower/HF2Tuning", 0x60));
            AddSetting(new BlockElementUInt8(this, 0x04, "/Configuration/Settings/Radio/Tuning/Middle/AntennaTuning", 0x80));
            AddSetting(new BlockElementUInt8(this, 0x05, "/Configuration/Settings/Radio/Tuning/Middle/HF1Tuning", 0x80));
            AddSetting(new BlockElementUInt8(this, 0x06, "/Configuration/Settings/Radio/Tuning/Middle/HF2Tuning", 0x80));
            AddSetting(new BlockElementUInt8(this, 0x07, "/Configuration/Settings/Radio/Tuning/Upper/AntennaTuning", 0xC0));
            AddSetting(new BlockElementUInt8(this, 0x08, "/Configuration/Settings/Radio/Tuning/Upper/HF1Tuning", 0xA0));
            AddSetting(new BlockElementUInt8(this, 0x09, "/Configuration/Settings/Radio/Tuning/Upper/HF2Tuning", 0xA0));
        }
    }
}
