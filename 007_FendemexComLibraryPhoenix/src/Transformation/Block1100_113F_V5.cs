/*
 * Maps a 30-byte record onto profile settings paths: a 21-byte name, then Type and PriorityScan
 * flags in byte 21, then one Bundle flag for each bit from byte 22 on. Each path keeps {0} for the
 * set index.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block1100_113F_V5 : Block
    {
        public Block1100_113F_V5()
            : base(0x1100, 0x113F, 5, 30)
        {
            AddSetting(new BlockElementString(this, 0, 21, "/Configuration/Settings/Profile/Set{0}/Name", string.Empty));
            AddSetting(new BlockElementBitfield(this, 21, 0, 1, "/Configuration/Settings/Profile/Set{0}/Type", 0));
            // PriorityScan shares byte 21 with Type and sits in bit 1.
            AddSetting(new BlockElementBitfield(this, 21, 1, 1, "/Configuration/Settings/Profile/Set{0}/PriorityScan", 0));
            // With a Size of 30 only bytes 22–29 remain, giving 64 Bundle flags.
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
