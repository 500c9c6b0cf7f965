/*
 * Builds the same profile layout for 64 sets in 18 elements: the selector sits in element 0,
 * Enable bits in elements 1 to 8, Available bits in 9 to 16, and charger bits in 17.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block1400_V2 : Block
    {
        public Block1400_V2()
            : base(0x1400, 0x000002, 18)
        {
            AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/Profile/Selected", 0, 0, 79));

            for (int i = 0; i < 64; i++)
            {
                int elementIndex = 1 + i / 8;
                // Available runs eight elements after Enable, so set 13 uses element 2, bit 5 for
                // Enable and element 10, bit 5 for Available.
                int elementIndexA = 9 + i / 8;
                int bitIndex = i % 8;

                AddSetting(new BlockElementBitfield(this, elementIndex, bitIndex, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Enable", i), 0, 0, 1));
                AddSetting(new BlockElementBitfield(this, elementIndexA, bitIndex, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Available", i), (byte)0, (byte)0, (byte)1));
            }

            AddSetting(new BlockElementBitfield(this, 17, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/Available", 0), (byte)0));
            AddSetting(new BlockElementBitfield(this, 17, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/Available", 1), (byte)0));
        }
    }
}
