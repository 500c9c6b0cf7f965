/*
 * Maps a block with a name string at offset 0, then one single-bit Bundle setting for each bit of
 * bytes 22 up to Size, starting at the low bit.
 */
using Fendemex.ComLibrary.Phoenix.Util;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block1100_V9 : Block
    {
        public Block1100_V9()
            : base(0x1100, 0x113F, 9, 26)
        {
            AddSetting(new BlockElementString(this, 0, 21, "/Configuration/Settings/Profile/Set{0}/Name", string.Empty));
            for (int i = 0; i < (Size - 22) * 8; i++)
            {
                int index = 22 + i / 8;
                int bit = i % 8;
                // Passing "{0}" as the first format argument leaves a {0} placeholder in the path
                // for the set number, while {1} becomes the running bundle number i.
                AddSetting(new BlockElementBitfield(this, index, bit, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Bundle{1}", "{0}", i), 0, 0, 1));
            }
            AddCapability("/Configuration/Capabilities/Profile/Set/Name/Length", 21);
        }
    }
}
