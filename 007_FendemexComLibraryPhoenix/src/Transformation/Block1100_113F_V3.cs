/*
 * Maps a 38-byte record onto profile settings paths: a 21-byte name, a Type flag in bit 0 of byte
 * 21, and one Bundle flag for each bit from byte 22 on. Each path keeps {0} for the set index.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block1100_113F_V3 : Block
    {
        public Block1100_113F_V3()
            : base(0x1100, 0x113F, 3, 38)
        {
            AddSetting(new BlockElementString(this, 0, 21, "/Configuration/Settings/Profile/Set{0}/Name", string.Empty));
            AddSetting(new BlockElementBitfield(this, 21, 0, 1, "/Configuration/Settings/Profile/Set{0}/Type", 0));
            // With a Size of 38 the loop makes (38 - 22) * 8 = 128 Bundle flags.
            for (int bundle = 0; bundle < (Size - 22) * 8; bundle++)
            {
                int byteOffset = 22 + (bundle / 8);
                int bitShift = bundle % 8;
                AddSetting(new BlockElementBitfield(this, byteOffset, bitShift, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Bundle{1}", "{0}", bundle), 0, 0, 1));
            }
            AddCapability("/Configuration/Capabilities/Profile/Set/Name/Length", 21);
        }
    }
}
