/*
 * Lays out a 22-element block: element 0 holds the selected profile, then one bit per profile set
 * for 80 Enable flags and 80 Available flags, then two charger Available bits, each registered
 * under its configuration path.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block1400_V1 : Block
    {
        public Block1400_V1()
            : base(0x1400, 0x000001, 22)
        {
            AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/Profile/Selected", 0, 0, 79));

            for (int i = 0; i < 80; i++)
            {
                // There are eight flags per element, so set 13 lands in element 2, bit 5, and sets
                // 0 to 79 fill elements 1 to 10.
                int elementIndex = 1 + i / 8;
                int bitIndex = i % 8;

                AddSetting(new BlockElementBitfield(this, elementIndex, bitIndex, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Enable", i), (byte)0));
            }

            for (int i = 0; i < 80; i++)
            {
                int elementIndexA = 11 + i / 8;
                int bitIndex = i % 8;

                AddSetting(new BlockElementBitfield(this, elementIndexA, bitIndex, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Available", i), (byte)0));
            }

            AddSetting(new BlockElementBitfield(this, 21, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/Available", 0), (byte)0));
            AddSetting(new BlockElementBitfield(this, 21, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/Available", 1), (byte)0));
        }
    }
}
