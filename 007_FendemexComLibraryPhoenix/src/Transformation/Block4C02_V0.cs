using Fendemex.ComLibrary.Phoenix.Data;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block4C02_V0 : Block
    {
        public Block4C02_V0()
            : base(0x4C02, 0, 32)
        {
            // Size is 32 bytes with two 4-bit settings per byte, giving 64 sets, Set0 to Set63.
            for (int i = 0; i < this.Size * 2; i++)
            {
                int index = i / 2; // 2 data elements per byte
                // Even i takes the low nibble and odd i the high nibble; for example i = 5 maps to
                // byte 2, shift 4.
                int shift = (i % 2) * 4; // Offset of 4 bits if this is the 2cnd data element in this byte

                this.AddSetting(new BlockElementBitfield(this, index, shift, 4, Block.Path("/Configuration/Settings/Radio/Network/Set{0}/CallingScheme", i), 0, 0, 7));
            }
        }
    }
}
