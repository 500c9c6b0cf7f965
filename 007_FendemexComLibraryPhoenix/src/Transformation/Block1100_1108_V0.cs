/*
 * Maps one profile set's 34-byte stored record onto configuration paths and checks that the
 * record's references point at existing configuration data. The constructor registers a 16-byte
 * name at offset 0, then 128 single-bit flags in bytes 16 to 31 (flags A to D for each RIC number
 * from 1 to 32), then two one-byte network selectors at offsets 32 and 33. Every path keeps a
 * literal {0} placeholder, so one layout serves every set. Relation builds concrete paths by
 * putting the RelativeIndex result into those placeholders. Only when the set's Available path is
 * active does it add Warning entries to the report, for RIC flags, for network selectors and for a
 * NetworkB equal to NetworkA.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// The instance does not fix which profile set it describes. Relation takes the set index from
    /// the storage definition it is given, and that index fills the {0} in each path the class
    /// uses.
    /// </summary>
    internal class Block1100_1108_V0 : Block
    {
        /// <summary>
        /// The base call passes 0x1100 and 0x1108, as in the class name, followed by 0 and 34. The
        /// 34 equals the bytes the elements below cover: offsets 0 to 33, made up of 16 name bytes,
        /// 16 flag bytes and two network bytes. Keep that number and the offsets in step when the
        /// layout changes.
        /// </summary>
        public Block1100_1108_V0()
            : base(0x1100, 0x1108, 0, 34)
        {
            // The name takes 16 bytes starting at offset 0, so the flags can only begin at byte
            // 16. The same 16 is published through AddCapability at the end of the constructor, so
            // keep both numbers equal when changing either one.
            AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Profile/Set{0}/Name", ""));
            // string.Format receives "{0}" as its own first argument, so the placeholder survives
            // formatting. This line yields "/Configuration/Settings/Profile/Set{0}/RIC1A", with 1
            // and A filled in and the set index left open. Each flag's byte is 16 + (RIC number −
            // 1) / 2, using integer division. Odd RIC numbers take the second number 7 down to 4
            // for A to D, and even ones take 3 down to 0. Every flag defaults to 0.
            AddSetting(new BlockElementBitfield(this, 16, 7, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 1, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 16, 6, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 1, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 16, 5, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 1, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 16, 4, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 1, "D"), 0));
            // RIC 2 shares byte 16 with RIC 1 and continues from 3 for A down to 0 for D, which
            // fills the rest of that byte.
            AddSetting(new BlockElementBitfield(this, 16, 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 2, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 16, 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 2, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 16, 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 2, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 16, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 2, "D"), 0));
            // Worked example: RIC 3 is odd, so (3 − 1) / 2 = 1 gives byte 17, and flags A to D
            // start again at 7.
            AddSetting(new BlockElementBitfield(this, 17, 7, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 3, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 17, 6, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 3, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 17, 5, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 3, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 17, 4, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 3, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 17, 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 4, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 17, 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 4, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 17, 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 4, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 17, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 4, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 18, 7, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 5, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 18, 6, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 5, "B"), 0));
            // Worked example: RIC 5 flag C gives (5 − 1) / 2 = 2, so byte 18, and since 5 is odd,
            // C takes 5, the third value counting down from 7.
            AddSetting(new BlockElementBitfield(this, 18, 5, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 5, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 18, 4, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 5, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 18, 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 6, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 18, 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 6, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 18, 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 6, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 18, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 6, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 19, 7, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 7, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 19, 6, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 7, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 19, 5, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 7, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 19, 4, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 7, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 19, 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 8, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 19, 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 8, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 19, 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 8, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 19, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 8, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 20, 7, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 9, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 20, 6, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 9, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 20, 5, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 9, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 20, 4, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 9, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 20, 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 10, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 20, 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 10, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 20, 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 10, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 20, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 10, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 21, 7, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 11, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 21, 6, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 11, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 21, 5, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 11, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 21, 4, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 11, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 21, 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 12, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 21, 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 12, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 21, 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 12, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 21, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 12, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 22, 7, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 13, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 22, 6, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 13, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 22, 5, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 13, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 22, 4, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 13, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 22, 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 14, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 22, 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 14, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 22, 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 14, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 22, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 14, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 23, 7, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 15, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 23, 6, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 15, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 23, 5, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 15, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 23, 4, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 15, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 23, 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 16, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 23, 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 16, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 23, 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 16, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 23, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 16, "D"), 0));
            // Halfway through the table, RIC 17 gives (17 − 1) / 2 = 8, so byte 24. Each later
            // byte holds two more RIC numbers in the same high-then-low order.
            AddSetting(new BlockElementBitfield(this, 24, 7, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 17, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 24, 6, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 17, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 24, 5, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 17, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 24, 4, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 17, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 24, 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 18, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 24, 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 18, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 24, 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 18, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 24, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 18, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 25, 7, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 19, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 25, 6, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 19, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 25, 5, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 19, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 25, 4, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 19, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 25, 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 20, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 25, 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 20, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 25, 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 20, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 25, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 20, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 26, 7, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 21, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 26, 6, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 21, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 26, 5, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 21, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 26, 4, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 21, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 26, 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 22, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 26, 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 22, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 26, 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 22, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 26, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 22, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 27, 7, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 23, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 27, 6, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 23, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 27, 5, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 23, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 27, 4, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 23, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 27, 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 24, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 27, 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 24, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 27, 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 24, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 27, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 24, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 28, 7, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 25, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 28, 6, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 25, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 28, 5, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 25, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 28, 4, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 25, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 28, 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 26, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 28, 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 26, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 28, 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 26, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 28, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 26, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 29, 7, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 27, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 29, 6, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 27, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 29, 5, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 27, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 29, 4, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 27, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 29, 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 28, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 29, 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 28, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 29, 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 28, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 29, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 28, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 30, 7, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 29, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 30, 6, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 29, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 30, 5, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 29, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 30, 4, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 29, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 30, 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 30, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 30, 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 30, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 30, 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 30, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 30, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 30, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 31, 7, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 31, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 31, 6, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 31, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 31, 5, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 31, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 31, 4, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 31, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 31, 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 32, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 31, 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 32, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 31, 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 32, "C"), 0));
            // RIC 32 flag D is the last flag: (32 − 1) / 2 = 15 gives byte 31, and the even number
            // puts D at 0. The flag area therefore ends right before the network byte at offset
            // 32.
            AddSetting(new BlockElementBitfield(this, 31, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 32, "D"), 0));
            // NetworkA is one byte at offset 32. Relation reads it back as a number and checks it
            // against "/Configuration/Settings/Radio/Network/Set{0}/Pll" through IndexedReference.
            // When MultiChannel is active, Relation also compares it with NetworkB.
            AddSetting(new BlockElementUInt8(this, 32, "/Configuration/Settings/Profile/Set{0}/NetworkA", 0xFF, 0x00, 0x07, 0xFF, 0xFF));
            // NetworkB is one byte at offset 33. Relation looks at this value only when the
            // MultiChannel feature is active, and a value of 255 there skips the comparison with
            // NetworkA.
            AddSetting(new BlockElementUInt8(this, 33, "/Configuration/Settings/Profile/Set{0}/NetworkB", 0xFF, 0x00, 0x07, 0xFF, 0xFF));

            // Publishes the name's 16-byte length under a capabilities path that has no {0}
            // placeholder, so the value is the same for every set.
            AddCapability("/Configuration/Capabilities/Profile/Set/Name/Length", 16);
        }

        /// <summary>
        /// All checks made here pass Warning as the classification, including the one
        /// InvalidRelation this method adds itself. Every path is built from the index of the set
        /// being checked.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // The set index comes from the storage definition, so one block object can check
            // whichever set storageDefinition describes. The index fills the {0} of every profile
            // path below, through BuildPath, string.Format or Path.
            int index = RelativeIndex(storageDefinition);

            // Six nullable bytes, all 0, passed unchanged to both IndexedReference calls below.
            // The NetworkA and NetworkB checks share this one array instance.
            byte?[] invalidMatchNetworks = new byte?[6] { 0, 0, 0, 0, 0, 0 };
            // When the set's Available path is not active, the method returns without checking
            // anything. An unused profile set then gets no warnings, even if its flags or network
            // bytes point at missing data.
            if (BlockRelation.ReferenceActive(configuration, Configuration.BuildPath("/Configuration/Settings/Profile/Set{0}/Available", index)))
            {
                // RIC references
                for (int i = 1; i <= 32; i++)
                {
                    // RIC flags are numbered from 1 but the Pocsag RIC sets from 0, hence i − 1.
                    // RIC1A to RIC1D all refer to
                    // "/Configuration/Settings/Pocsag/RIC/Set0/Address", and RIC32 refers to
                    // Set31. The profile side is built with string.Format, which fills the set
                    // index and both RIC parts at once.
                    BlockRelation.DirectReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", index, i, "A"), Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", i - 1));
                    // Flags B, C and D for the same number are checked against the same address as
                    // flag A, one DirectReference call per flag. All four flags of every RIC
                    // number are checked, 128 checks in all.
                    BlockRelation.DirectReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", index, i, "B"), Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", i - 1));
                    BlockRelation.DirectReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", index, i, "C"), Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", i - 1));
                    BlockRelation.DirectReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", index, i, "D"), Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", i - 1));
                }

                // NetworkA reference
                BlockRelation.IndexedReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, Path("/Configuration/Settings/Profile/Set{0}/NetworkA", index), "/Configuration/Settings/Radio/Network/Set{0}/Pll", null, invalidMatchNetworks);

                // The NetworkB check and the A/B comparison depend on the global MultiChannel
                // feature path, not on anything in this set. Without that feature only NetworkA is
                // checked, and NetworkB is ignored whatever it holds.
                if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/System/Features/MultiChannel"))
                {
                    // NetworkB reference
                    BlockRelation.IndexedReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, Path("/Configuration/Settings/Profile/Set{0}/NetworkB", index), "/Configuration/Settings/Radio/Network/Set{0}/Pll", 255, invalidMatchNetworks);

                    // NetworkA and NetworkB may not reference the same network
                    Int32 valueNetworkAIndex;
                    // GetInt's result is compared with null, and the out value is used only inside
                    // that branch. So the comparison runs only when both reads return null, and
                    // any other result on either path skips it without adding anything to the
                    // report.
                    if (configuration.GetInt(Path("/Configuration/Settings/Profile/Set{0}/NetworkA", index), out valueNetworkAIndex) == null)
                    {
                        Int32 valueNetworkBIndex;
                        // NetworkB is read only after NetworkA has been read this way, so a failed
                        // NetworkA read never reaches this point.
                        if (configuration.GetInt(Path("/Configuration/Settings/Profile/Set{0}/NetworkB", index), out valueNetworkBIndex) == null)
                        {
                            // The value 255 means NetworkB has no network to compare. It is the
                            // same value passed as the extra argument in the NetworkB
                            // IndexedReference call, while the NetworkA call passes null in that
                            // position.
                            if (valueNetworkBIndex != 255)
                            {
                                // Worked example: NetworkA 2 with NetworkB 2 adds one
                                // InvalidRelation on the NetworkB path, with an empty message.
                                // NetworkA 2 with NetworkB 3, or with NetworkB 255, adds nothing.
                                // This entry comes on top of whatever the two IndexedReference
                                // calls have already reported.
                                if (valueNetworkAIndex == valueNetworkBIndex)
                                {
                                    // invalid relation
                                    report.Add(new Fendemex.ComLibrary.Phoenix.Plausibility.InvalidRelation(Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, Path("/Configuration/Settings/Profile/Set{0}/NetworkB", index), string.Empty));
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
