/*
 * Declares the 68-byte GSM network layout shared by ids 37648 to 37650: a name, a three-byte
 * separator, a caller restriction bit, and then the caller numbers.
 */
using Fendemex.ComLibrary.Phoenix.Data;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block9310_9312_V0 : Block
    {
        public Block9310_9312_V0() : base(37648, 37650, 0, 68)
        {
            AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/GSM/Network/Set{0}/Name", ""));
            AddSetting(new BlockElementBinary(this, 16, 3, "/Configuration/Settings/GSM/Network/Set{0}/PocsagPlusSeparator", 0));
            AddSetting(new BlockElementBitfield(this, 19, 0, 1, "/Configuration/Settings/GSM/Network/Set{0}/Caller/Restriction", 0, 0, 1));

            // (68 - 20) / 16 gives three numbers, at offsets 20, 36 and 52. string.Format keeps
            // {0} literal for the set and fills in only the number index.
            for (int i = 0; i < (Size - 20) / 16; i++)
            {
                int offset = 20 + i * 16;
                string path = string.Format("/Configuration/Settings/GSM/Network/Set{0}/Caller/Number{1}", "{0}", i);
                AddSetting(new BlockElementString(this, offset, 16, path, ""));
            }
        }
    }
}
