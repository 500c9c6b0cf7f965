/*
 * Maps a 30-byte record onto profile settings paths: a 21-byte name, then byte 21 split into Type
 * (bit 0), PriorityScan (bit 1) and AlertMode (bits 2–5, default and maximum 0xF), then one Bundle
 * flag for each bit from byte 22 on.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block1100_113F_V8 : Block
    {
        public Block1100_113F_V8()
            : base(0x1100, 0x113F, 8, 30)
        {
            AddSetting(new BlockElementString(this, 0, 21, "/Configuration/Settings/Profile/Set{0}/Name", string.Empty));
            AddSetting(new BlockElementBitfield(this, 21, 0, 1, "/Configuration/Settings/Profile/Set{0}/Type", 0));
            AddSetting(new BlockElementBitfield(this, 21, 1, 1, "/Configuration/Settings/Profile/Set{0}/PriorityScan", 0));
            AddSetting(new BlockElementBitfield(this, 21, 2, 4, "/Configuration/Settings/Profile/Set{0}/AlertMode", 0xF, 0, 0xF));
            // Flags start at byte 22. With a Size of 30 that gives (30 - 22) * 8 = 64 flags, so
            // bundle 63 lands at byte 29, bit 7.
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
