/*
 * Lays out a 12-byte block, passed to the base as 0x4500 and 3, as three big-endian unsigned
 * 32-bit frequencies for the lower, middle and upper ranges at offsets 0, 4 and 8, and records the
 * frequency type capability as PXO.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block4500_V3 : Block
    {
        public Block4500_V3()
            : base(0x4500, 3, 12)
        {
            AddSetting(new BlockElementUInt32(this, 0, ByteOrder.BigEndian, "/Configuration/Settings/Radio/Tuning/Lower/Frequency", 169100000));
            AddSetting(new BlockElementUInt32(this, 4, ByteOrder.BigEndian, "/Configuration/Settings/Radio/Tuning/Middle/Frequency", 169600000));
            AddSetting(new BlockElementUInt32(this, 8, ByteOrder.BigEndian, "/Configuration/Settings/Radio/Tuning/Upper/Frequency", 170100000));
            AddCapability("/Configuration/Capabilities/Frequency/Type", "PXO");
        }
    }
}
