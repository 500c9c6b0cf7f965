/*
 * Maps a 41-byte record, passed to the base with the 0x1100–0x113F range, onto profile settings
 * paths. The layout is a 21-byte name, a Type flag in byte 21, seven weekday flags in byte 22, an
 * hour and a minute in bytes 23 and 24, and then one Bundle flag for each remaining bit. Every
 * path keeps a literal {0} placeholder for the set index.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block1100_113F_V10 : Block
    {
        public Block1100_113F_V10()
            : base(0x1100, 0x113F, 10, 41)
        {
            AddSetting(new BlockElementString(this, 0, 21, "/Configuration/Settings/Profile/Set{0}/Name", string.Empty));
            AddSetting(new BlockElementBitfield(this, 21, 0, 1, "/Configuration/Settings/Profile/Set{0}/Type", 0));
            AddSetting(new BlockElementBitfield(this, 22, 0, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Monday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 1, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Tuesday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 2, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Wednesday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 3, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Thursday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 4, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Friday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 5, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Saturday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 6, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Sunday", 0));
            AddSetting(new BlockElementUInt8(this, 23, "/Configuration/Settings/Profile/Set{0}/Schedule/Time/Hour", 0, 0, 23));
            AddSetting(new BlockElementUInt8(this, 24, "/Configuration/Settings/Profile/Set{0}/Schedule/Time/Minute", 0, 0, 59));
            // The flag area starts right after the minute byte; with a Size of 41 the loop makes
            // (41 - 25) * 8 = 128 flags, Bundle0 to Bundle127.
            for (int bundle = 0; bundle < (Size - 25) * 8; bundle++)
            {
                int byteOffset = 25 + (bundle / 8);
                int bitShift = bundle % 8;
                // Passing "{0}" as the first format argument puts the placeholder back, so bundle
                // 13 gives .../Set{0}/Bundle13, stored at byte 26, bit 5.
                AddSetting(new BlockElementBitfield(this, byteOffset, bitShift, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Bundle{1}", "{0}", bundle), 0, 0, 1));
            }
            AddCapability("/Configuration/Capabilities/Profile/Set/Name/Length", 21);
        }
    }
}
