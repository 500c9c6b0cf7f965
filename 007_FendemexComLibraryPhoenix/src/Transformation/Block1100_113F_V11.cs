/*
 * Three layouts for the same 0x1100–0x113F range, all built the same way: a 21-byte name, flags in
 * byte 21, weekday flags in byte 22, hour and minute in bytes 23 and 24, then one Bundle flag for
 * each remaining bit. They differ in the flags packed into byte 21 and in the size given to the
 * base constructor (57, 57 and 33). That size sets how many Bundle flags the loop creates. All
 * setting paths keep a {0} placeholder for the set index.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block1100_113F_V11 : Block
    {
        public Block1100_113F_V11()
            : base(0x1100, 0x113F, 11, 57)
        {
            // Bytes 0–20 hold the name. Its length of 21 is also the value published as the
            // Name/Length capability at the end, and the next field starts at byte 21, so all
            // three must change together.
            AddSetting(new BlockElementString(this, 0, 21, "/Configuration/Settings/Profile/Set{0}/Name", string.Empty));
            AddSetting(new BlockElementBitfield(this, 21, 0, 1, "/Configuration/Settings/Profile/Set{0}/Type", 0));
            AddSetting(new BlockElementBitfield(this, 22, 0, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Monday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 1, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Tuesday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 2, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Wednesday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 3, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Thursday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 4, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Friday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 5, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Saturday", 0));
            // Monday to Sunday use bits 0–6 of byte 22, and bit 7 is not mapped.
            AddSetting(new BlockElementBitfield(this, 22, 6, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Sunday", 0));
            // Hour is limited to 0–23 and minute, below, to 0–59; both default to 0.
            AddSetting(new BlockElementUInt8(this, 23, "/Configuration/Settings/Profile/Set{0}/Schedule/Time/Hour", 0, 0, 23));
            AddSetting(new BlockElementUInt8(this, 24, "/Configuration/Settings/Profile/Set{0}/Schedule/Time/Minute", 0, 0, 59));
            // Flags begin at offset 25. With a Size of 57 the loop makes (57 - 25) * 8 = 256
            // flags, Bundle0 to Bundle255.
            for (int bundle = 0; bundle < (Size - 25) * 8; bundle++)
            {
                int byteOffset = 25 + (bundle / 8);
                int bitShift = bundle % 8;
                // Formatting with "{0}" as the first argument puts the placeholder back, so bundle
                // 9 yields /Configuration/Settings/Profile/Set{0}/Bundle9, stored at byte 26 (25 +
                // 9 / 8), bit 1 (9 % 8).
                AddSetting(new BlockElementBitfield(this, byteOffset, bitShift, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Bundle{1}", "{0}", bundle), 0, 0, 1));
            }
            AddCapability("/Configuration/Capabilities/Profile/Set/Name/Length", 21);
        }
    }
    /// <summary>
    /// Uses the same record size and field offsets as Block1100_113F_V11 and adds a four-bit
    /// AlertMode in byte 21.
    /// </summary>
    internal class Block1100_113F_V12 : Block
    {
        public Block1100_113F_V12()
            : base(0x1100, 0x113F, 12, 57)
        {
            AddSetting(new BlockElementString(this, 0, 21, "/Configuration/Settings/Profile/Set{0}/Name", string.Empty));
            AddSetting(new BlockElementBitfield(this, 21, 0, 1, "/Configuration/Settings/Profile/Set{0}/Type", 0));
            // AlertMode occupies bits 2–5 of byte 21, beside the Type flag in bit 0. Its default
            // of 0xF is also the top of its range 0–0xF, the largest value four bits hold.
            AddSetting(new BlockElementBitfield(this, 21, 2, 4, "/Configuration/Settings/Profile/Set{0}/AlertMode", 0xF, 0, 0xF));
            AddSetting(new BlockElementBitfield(this, 22, 0, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Monday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 1, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Tuesday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 2, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Wednesday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 3, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Thursday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 4, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Friday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 5, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Saturday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 6, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Sunday", 0));
            AddSetting(new BlockElementUInt8(this, 23, "/Configuration/Settings/Profile/Set{0}/Schedule/Time/Hour", 0, 0, 23));
            AddSetting(new BlockElementUInt8(this, 24, "/Configuration/Settings/Profile/Set{0}/Schedule/Time/Minute", 0, 0, 59));
            // With a Size of 57 this again yields 256 Bundle flags from byte 25 onward.
            for (int bundle = 0; bundle < (Size - 25) * 8; bundle++)
            {
                int byteOffset = 25 + (bundle / 8);
                int bitShift = bundle % 8;
                AddSetting(new BlockElementBitfield(this, byteOffset, bitShift, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Bundle{1}", "{0}", bundle), 0, 0, 1));
            }
            AddCapability("/Configuration/Capabilities/Profile/Set/Name/Length", 21);
        }
    }
    /// <summary>
    /// A shorter record with the same field offsets. Byte 21 now carries Type in bit 0,
    /// PriorityScan in bit 1 and AlertMode in bits 2–5, leaving bits 6 and 7 unmapped.
    /// </summary>
    internal class Block1100_113F_V13 : Block
    {
        public Block1100_113F_V13()
            : base(0x1100, 0x113F, 13, 33)
        {
            AddSetting(new BlockElementString(this, 0, 21, "/Configuration/Settings/Profile/Set{0}/Name", string.Empty));
            AddSetting(new BlockElementBitfield(this, 21, 0, 1, "/Configuration/Settings/Profile/Set{0}/Type", 0));
            AddSetting(new BlockElementBitfield(this, 21, 1, 1, "/Configuration/Settings/Profile/Set{0}/PriorityScan", 0));
            AddSetting(new BlockElementBitfield(this, 21, 2, 4, "/Configuration/Settings/Profile/Set{0}/AlertMode", 0xF, 0, 0xF));
            AddSetting(new BlockElementBitfield(this, 22, 0, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Monday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 1, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Tuesday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 2, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Wednesday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 3, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Thursday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 4, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Friday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 5, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Saturday", 0));
            AddSetting(new BlockElementBitfield(this, 22, 6, 1, "/Configuration/Settings/Profile/Set{0}/Schedule/Weekday/Sunday", 0));
            AddSetting(new BlockElementUInt8(this, 23, "/Configuration/Settings/Profile/Set{0}/Schedule/Time/Hour", 0, 0, 23));
            AddSetting(new BlockElementUInt8(this, 24, "/Configuration/Settings/Profile/Set{0}/Schedule/Time/Minute", 0, 0, 59));
            // With a Size of 33 only bytes 25–32 remain, which gives (33 - 25) * 8 = 64 Bundle
            // flags.
            for (int bundle = 0; bundle < (Size - 25) * 8; bundle++)
            {
                int byteOffset = 25 + (bundle / 8);
                int bitShift = bundle % 8;
                AddSetting(new BlockElementBitfield(this, byteOffset, bitShift, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Bundle{1}", "{0}", bundle), 0, 0, 1));
            }
            AddCapability("/Configuration/Capabilities/Profile/Set/Name/Length", 21);
        }
    }
}
