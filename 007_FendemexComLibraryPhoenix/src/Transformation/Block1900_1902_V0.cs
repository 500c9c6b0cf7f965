/*
 * Packs 161 elements: a Speech enable bit at element 0, a 32-element Match string at elements 1 to
 * 32, then a 128-element Replacement string at elements 33 to 160, with each path keeping {0}.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block1900_1902_V0 : Block
    {
        public Block1900_1902_V0()
            : base(0x1900, 0x1902, 0x0000, 161)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Text/Transformation/Set{0}/Enable/Speech", (byte)0, (byte)0, (byte)1));
            AddSetting(new BlockElementString(this, 1, 32, "/Configuration/Settings/Text/Transformation/Set{0}/Match", string.Empty));
            AddSetting(new BlockElementString(this, 33, 128, "/Configuration/Settings/Text/Transformation/Set{0}/Replacement", string.Empty));
        }
    }
}
