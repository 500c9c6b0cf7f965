/*
 * Maps a 57-byte record onto configuration paths and checks the links that record has to RIC
 * address settings. The constructor registers the fields in byte order: a 16-byte name string at
 * offset 0, a one-bit type flag in byte 16, and 320 one-bit flags in bytes 17 to 56. There are
 * four flags, lettered A to D, for each RIC number from 1 to 80. Every path keeps a literal {0}
 * for the profile set index. The constructor also records a name-length capability of 16. Relation
 * is an override reached through the base class. It works out the set index from the storage
 * definition. Only when that set's Available setting is active does it tie each of the 320 flags
 * to the address path of RIC set i-1, at warning level.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly. It contains
    /// no read or write code of its own. It only supplies a fixed element layout through the
    /// constructor and overrides Relation.
    /// </summary>
    class Block1100_114F_V1 : Block
    {
        /// <summary>
        /// The last base argument is written as 1 * 56 + 1 = 57. The elements registered below
        /// cover byte offsets 0 through 56, which is exactly 57 bytes. If a field is added or an
        /// element is moved past offset 56, this figure and the layout have to change together. The
        /// other three base arguments are passed through as literals and are not referred to
        /// anywhere else in this class.
        /// </summary>
        public Block1100_114F_V1() : base(0x1100, 0x114f, 1, 1 * 56 + 1)
        {
            // The name takes offsets 0 to 15: start 0, length 16, default String.Empty. The length
            // 16 here and the capability value 16 registered at the end of the constructor
            // describe the same field, so a change to one needs the same change to the other.
            // Offset 16, the first byte after the name, is where the type flag goes.
            AddSetting(new BlockElementString(this, 0,  16, "/Configuration/Settings/Profile/Set{0}/Name", String.Empty));
            // Type is the only element registered at offset 16, with third argument 0 and width 1,
            // while every RIC flag in bytes 17 onward starts from 7. The (byte)0 cast gives the
            // default the type byte rather than the int a bare literal 0 would have. That matches
            // the default passed to every bitfield in this class.
            AddSetting(new BlockElementBitfield(this, 16, 0, 1, "/Configuration/Settings/Profile/Set{0}/Type", (byte)0));
            // String.Format is passed the literal text {0} as its first argument, and formatting
            // does not re-read inserted values. The path produced is therefore
            // /Configuration/Settings/Profile/Set{0}/RIC1A, with the placeholder kept for the set
            // index. Relation builds the same text with the real index filled in. All the RIC
            // offsets follow one rule: RIC n uses byte 17 + (n-1)/2 with integer division, and its
            // third argument starts at 7 for odd n and 3 for even n, then counts down through A,
            // B, C and D.
            AddSetting(new BlockElementBitfield(this, 17, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 1, "A"), (byte)0));
            // Letter B of RIC 1 is one position below A in byte 17. Each letter is a separate
            // one-bit setting with its own path and default 0, so any combination of A, B, C and D
            // can be set for one RIC number independently of the others.
            AddSetting(new BlockElementBitfield(this, 17, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 1, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 17, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 1, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 17, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 1, "D"), (byte)0));
            // RIC 2 begins at position 3 of the same byte 17, so each byte carries two RIC
            // numbers: the odd one in positions 7 to 4 and the even one in positions 3 to 0. Trace
            // for RIC 2, letter A: (2-1)/2 = 0 gives byte 17 + 0 = 17, and since 2 is even the
            // starting position is 3.
            AddSetting(new BlockElementBitfield(this, 17, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 2, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 17, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 2, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 17, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 2, "C"), (byte)0));
            // With RIC 2 D at position 0, byte 17 is full: eight one-bit flags, two RIC numbers
            // times four letters. In Relation, loop values i = 1 and i = 2 cover this byte and
            // pass the Pocsag RIC address template with 0 and 1.
            AddSetting(new BlockElementBitfield(this, 17, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 2, "D"), (byte)0));
            // Byte 18 opens RIC 3: (3-1)/2 = 1, so 17 + 1 = 18, and 3 is odd, so A lands at
            // position 7. Byte boundaries in this list always fall between an even RIC number and
            // the next odd one, so the offset argument steps up by one on every eighth call.
            AddSetting(new BlockElementBitfield(this, 18, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 3, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 18, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 3, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 18, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 3, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 18, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 3, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 18, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 4, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 18, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 4, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 18, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 4, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 18, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 4, "D"), (byte)0));
            // Byte 19 holds RIC 5 and RIC 6: (5-1)/2 = 2 and (6-1)/2 = 2, both giving 17 + 2 = 19.
            // Working backwards, byte b and position p give RIC n = 2*(b-17)+1, plus 1 when p is
            // below 4, and letter index 3 - (p mod 4). For example, b = 19 and p = 3 gives 5 + 1 =
            // 6 and letter index 0, which is A.
            AddSetting(new BlockElementBitfield(this, 19, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 5, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 19, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 5, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 19, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 5, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 19, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 5, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 19, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 6, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 19, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 6, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 19, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 6, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 19, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 6, "D"), (byte)0));
            // Byte 20 starts RIC 7: (7-1)/2 = 3, so 17 + 3 = 20. By this point bytes 17 to 19 are
            // complete, which is 3 * 8 = 24 RIC flags, or 26 settings counting name and type.
            // Relation later pairs RIC 7 and 8 with Pocsag RIC address template indexes 6 and 7.
            AddSetting(new BlockElementBitfield(this, 20, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 7, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 20, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 7, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 20, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 7, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 20, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 7, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 20, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 8, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 20, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 8, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 20, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 8, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 20, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 8, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 21, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 9, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 21, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 9, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 21, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 9, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 21, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 9, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 21, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 10, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 21, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 10, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 21, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 10, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 21, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 10, "D"), (byte)0));
            // Byte 22 starts RIC 11: (11-1)/2 = 5, and 17 + 5 = 22. Since each byte holds exactly
            // two RIC numbers, the offset for a given RIC depends only on its number and not on
            // any earlier entry. A single line here can be rechecked in isolation with the rule
            // above.
            AddSetting(new BlockElementBitfield(this, 22, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 11, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 22, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 11, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 22, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 11, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 22, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 11, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 22, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 12, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 22, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 12, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 22, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 12, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 22, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 12, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 23, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 13, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 23, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 13, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 23, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 13, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 23, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 13, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 23, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 14, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 23, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 14, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 23, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 14, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 23, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 14, "D"), (byte)0));
            // Byte 24 starts RIC 15: 14/2 = 7, and 17 + 7 = 24. Completed bytes 17 to 23 hold 7 *
            // 8 = 56 flags. The RIC numbers in the paths and the Relation loop variable i use the
            // same 1-based numbering, so RIC15A here is the path Relation builds when i = 15.
            AddSetting(new BlockElementBitfield(this, 24, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 15, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 24, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 15, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 24, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 15, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 24, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 15, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 24, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 16, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 24, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 16, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 24, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 16, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 24, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 16, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 25, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 17, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 25, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 17, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 25, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 17, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 25, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 17, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 25, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 18, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 25, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 18, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 25, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 18, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 25, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 18, "D"), (byte)0));
            // Byte 26 starts RIC 19: 18/2 = 9, and 17 + 9 = 26. Swapping the third argument of two
            // lines would exchange which letters two paths read, without any change in the path
            // text. The position order 7, 6, 5, 4 for A, B, C, D is what ties each letter to its
            // place in the byte.
            AddSetting(new BlockElementBitfield(this, 26, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 19, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 26, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 19, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 26, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 19, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 26, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 19, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 26, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 20, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 26, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 20, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 26, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 20, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 26, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 20, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 27, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 21, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 27, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 21, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 27, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 21, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 27, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 21, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 27, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 22, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 27, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 22, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 27, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 22, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 27, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 22, "D"), (byte)0));
            // Byte 28 starts RIC 23: 22/2 = 11, and 17 + 11 = 28. Relation pairs RIC 23 with
            // Pocsag RIC address template index 22 and RIC 24 with index 23. That is always one
            // less than the RIC number, because i-1 is passed there.
            AddSetting(new BlockElementBitfield(this, 28, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 23, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 28, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 23, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 28, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 23, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 28, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 23, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 28, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 24, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 28, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 24, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 28, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 24, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 28, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 24, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 29, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 25, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 29, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 25, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 29, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 25, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 29, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 25, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 29, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 26, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 29, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 26, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 29, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 26, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 29, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 26, "D"), (byte)0));
            // Byte 30 starts RIC 27: 26/2 = 13, and 17 + 13 = 30. Completed bytes 17 to 29 hold 13
            // * 8 = 104 flags, which is 26 RIC numbers times four letters, matching RIC 1 through
            // 26 above.
            AddSetting(new BlockElementBitfield(this, 30, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 27, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 30, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 27, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 30, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 27, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 30, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 27, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 30, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 28, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 30, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 28, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 30, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 28, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 30, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 28, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 31, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 29, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 31, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 29, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 31, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 29, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 31, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 29, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 31, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 30, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 31, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 30, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 31, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 30, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 31, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 30, "D"), (byte)0));
            // Byte 32 starts RIC 31: 30/2 = 15, and 17 + 15 = 32. This is the midpoint of the flag
            // area: bytes 17 to 31 carry RIC 1 to 30, and bytes 32 to 56 carry RIC 31 to 80.
            AddSetting(new BlockElementBitfield(this, 32, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 31, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 32, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 31, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 32, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 31, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 32, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 31, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 32, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 32, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 32, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 32, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 32, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 32, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 32, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 32, "D"), (byte)0));
            // Byte 33 starts RIC 33: 32/2 = 16, and 17 + 16 = 33. Here the RIC number and the byte
            // offset happen to be equal. From this point on the offset is below the RIC number,
            // for example RIC 35 at offset 34, so the two cannot be swapped when editing a line.
            AddSetting(new BlockElementBitfield(this, 33, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 33, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 33, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 33, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 33, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 33, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 33, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 33, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 33, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 34, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 33, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 34, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 33, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 34, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 33, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 34, "D"), (byte)0));
            // Byte 34 starts RIC 35: 34/2 = 17, and 17 + 17 = 34. Completed bytes 17 to 33 hold 17
            // * 8 = 136 flags, so 138 settings are registered before this line.
            AddSetting(new BlockElementBitfield(this, 34, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 35, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 34, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 35, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 34, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 35, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 34, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 35, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 34, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 36, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 34, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 36, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 34, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 36, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 34, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 36, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 35, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 37, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 35, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 37, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 35, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 37, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 35, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 37, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 35, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 38, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 35, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 38, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 35, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 38, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 35, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 38, "D"), (byte)0));
            // Byte 36 starts RIC 39: 38/2 = 19, and 17 + 19 = 36. Each path differs from its
            // neighbours only in the number and letter passed to String.Format. A duplicated
            // number or letter would register two elements under one path while leaving another
            // path with no element.
            AddSetting(new BlockElementBitfield(this, 36, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 39, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 36, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 39, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 36, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 39, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 36, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 39, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 36, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 40, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 36, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 40, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 36, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 40, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 36, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 40, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 37, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 41, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 37, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 41, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 37, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 41, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 37, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 41, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 37, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 42, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 37, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 42, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 37, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 42, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 37, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 42, "D"), (byte)0));
            // Byte 38 starts RIC 43: 42/2 = 21, and 17 + 21 = 38. In Relation, i = 43 forms
            // Set{index}/RIC43A to D and passes 42 as the Pocsag RIC index for all four letters.
            AddSetting(new BlockElementBitfield(this, 38, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 43, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 38, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 43, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 38, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 43, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 38, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 43, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 38, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 44, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 38, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 44, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 38, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 44, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 38, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 44, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 39, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 45, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 39, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 45, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 39, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 45, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 39, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 45, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 39, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 46, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 39, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 46, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 39, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 46, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 39, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 46, "D"), (byte)0));
            // Byte 40 starts RIC 47: 46/2 = 23, and 17 + 23 = 40. Completed bytes 17 to 39 hold 23
            // * 8 = 184 flags, which is RIC 1 to 46 times four letters.
            AddSetting(new BlockElementBitfield(this, 40, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 47, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 40, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 47, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 40, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 47, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 40, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 47, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 40, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 48, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 40, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 48, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 40, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 48, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 40, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 48, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 41, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 49, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 41, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 49, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 41, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 49, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 41, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 49, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 41, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 50, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 41, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 50, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 41, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 50, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 41, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 50, "D"), (byte)0));
            // Byte 42 starts RIC 51: 50/2 = 25, and 17 + 25 = 42. Every default in this run is
            // (byte)0, so a newly created record has all RIC letters cleared until a value is set
            // for them.
            AddSetting(new BlockElementBitfield(this, 42, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 51, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 42, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 51, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 42, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 51, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 42, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 51, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 42, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 52, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 42, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 52, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 42, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 52, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 42, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 52, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 43, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 53, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 43, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 53, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 43, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 53, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 43, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 53, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 43, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 54, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 43, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 54, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 43, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 54, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 43, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 54, "D"), (byte)0));
            // Byte 44 starts RIC 55: 54/2 = 27, and 17 + 27 = 44. Working backwards from b = 44
            // and p = 2: 2*(44-17)+1 = 55, plus 1 because p is below 4, gives RIC 56, and 3 - 2 =
            // 1 gives letter B, matching the line below.
            AddSetting(new BlockElementBitfield(this, 44, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 55, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 44, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 55, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 44, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 55, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 44, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 55, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 44, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 56, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 44, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 56, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 44, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 56, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 44, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 56, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 45, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 57, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 45, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 57, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 45, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 57, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 45, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 57, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 45, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 58, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 45, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 58, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 45, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 58, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 45, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 58, "D"), (byte)0));
            // Byte 46 starts RIC 59: 58/2 = 29, and 17 + 29 = 46. Completed bytes 17 to 45 hold 29
            // * 8 = 232 flags, leaving 11 bytes, 46 to 56, for RIC 59 to 80.
            AddSetting(new BlockElementBitfield(this, 46, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 59, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 46, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 59, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 46, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 59, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 46, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 59, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 46, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 60, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 46, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 60, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 46, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 60, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 46, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 60, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 47, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 61, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 47, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 61, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 47, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 61, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 47, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 61, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 47, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 62, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 47, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 62, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 47, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 62, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 47, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 62, "D"), (byte)0));
            // Byte 48 starts RIC 63: 62/2 = 31, and 17 + 31 = 48. Relation pairs RIC 63 and 64
            // with Pocsag RIC address template indexes 62 and 63.
            AddSetting(new BlockElementBitfield(this, 48, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 63, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 48, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 63, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 48, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 63, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 48, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 63, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 48, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 64, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 48, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 64, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 48, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 64, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 48, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 64, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 49, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 65, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 49, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 65, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 49, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 65, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 49, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 65, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 49, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 66, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 49, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 66, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 49, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 66, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 49, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 66, "D"), (byte)0));
            // Byte 50 starts RIC 67: 66/2 = 33, and 17 + 33 = 50. Only the offset argument, the
            // position argument, the RIC number and the letter change from line to line. Width 1
            // and default (byte)0 stay the same for all 320 flags.
            AddSetting(new BlockElementBitfield(this, 50, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 67, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 50, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 67, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 50, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 67, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 50, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 67, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 50, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 68, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 50, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 68, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 50, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 68, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 50, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 68, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 51, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 69, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 51, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 69, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 51, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 69, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 51, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 69, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 51, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 70, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 51, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 70, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 51, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 70, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 51, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 70, "D"), (byte)0));
            // Byte 52 starts RIC 71: 70/2 = 35, and 17 + 35 = 52. Completed bytes 17 to 51 hold 35
            // * 8 = 280 flags, so 40 flags in five bytes remain.
            AddSetting(new BlockElementBitfield(this, 52, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 71, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 52, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 71, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 52, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 71, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 52, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 71, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 52, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 72, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 52, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 72, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 52, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 72, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 52, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 72, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 53, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 73, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 53, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 73, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 53, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 73, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 53, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 73, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 53, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 74, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 53, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 74, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 53, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 74, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 53, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 74, "D"), (byte)0));
            // Byte 54 starts RIC 75: 74/2 = 37, and 17 + 37 = 54. Relation passes indexes 74 and
            // 75 to the Pocsag RIC address template for RIC 75 and RIC 76.
            AddSetting(new BlockElementBitfield(this, 54, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 75, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 54, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 75, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 54, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 75, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 54, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 75, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 54, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 76, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 54, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 76, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 54, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 76, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 54, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 76, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 55, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 77, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 55, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 77, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 55, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 77, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 55, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 77, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 55, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 78, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 55, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 78, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 55, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 78, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 55, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 78, "D"), (byte)0));
            // Byte 56 starts RIC 79: 78/2 = 39, and 17 + 39 = 56. This is the last byte the layout
            // uses, and the reason the base constructor receives 1 * 56 + 1.
            AddSetting(new BlockElementBitfield(this, 56, 7, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 79, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 56, 6, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 79, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 56, 5, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 79, "C"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 56, 4, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 79, "D"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 56, 3, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 80, "A"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 56, 2, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 80, "B"), (byte)0));
            AddSetting(new BlockElementBitfield(this, 56, 1, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 80, "C"), (byte)0));
            // RIC 80 D closes the layout at byte 56, position 0. With the name and type, 2 + 320 =
            // 322 elements are registered in all. Adding an 81st RIC number would need byte 57, a
            // larger size in the base call, and a higher upper bound in the Relation loop.
            AddSetting(new BlockElementBitfield(this, 56, 0, 1, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", 80, "D"), (byte)0));
            // Records 16 as the name-length capability, the same length given to the name string
            // element at offset 0. Unlike the settings, this path has no {0} placeholder, so one
            // value applies to every set.
            AddCapability("/Configuration/Capabilities/Profile/Set/Name/Length", 16);
        }
        /// <summary>
        /// Overrides the base class hook; nothing in this class calls it. It returns nothing and
        /// has effect only through the BlockRelation calls, which receive the configuration and the
        /// report passed in here.
        /// </summary>
        protected override void Relation(Fendemex.ComLibrary.Phoenix.Settings.Configuration configuration, Fendemex.ComLibrary.Phoenix.Data.StorageBlockDefinition storageDefinition, Fendemex.ComLibrary.Phoenix.Plausibility.Report report)
        {
            // The set index comes from RelativeIndex and the storage definition, not from any
            // stored field. Every profile path below is formatted with it, so the same Block
            // instance can check whichever set the storage definition names.
            int index = RelativeIndex(storageDefinition);
            // Path is handed the Available template and the index. When ReferenceActive returns
            // false, the method adds no checks at all, so the RIC flags of that set are not
            // related to any address.
            if (BlockRelation.ReferenceActive(configuration, Path("/Configuration/Settings/Profile/Set{0}/Available", index)))
            {
                // Runs i from 1 to 80 inclusive, the same RIC numbers the constructor registered.
                // With four calls per pass, an active set makes 320 DirectReference calls. A bound
                // above 80 would build profile paths the constructor never registered.
                for (int i = 1; i <= 80; i++)
                {
                    // The source path uses String.Format with the real index, while the target
                    // uses Path with i-1, because profile RIC numbers start at 1 and Pocsag RIC
                    // set indexes start at 0. Trace: index 2 and i = 1 give Set2/RIC1A against the
                    // Address template with 0; i = 80 gives Set2/RIC80A against 79.
                    // Classification.Warning is passed on every call.
                    BlockRelation.DirectReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", index, i, "A"), Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", i-1));
                    // Letters B, C and D reuse exactly the same target as A, so all four flags of
                    // one RIC number point at the single address of RIC set i-1, with nothing
                    // specific to the letter.
                    BlockRelation.DirectReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", index, i, "B"), Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", i-1));
                    BlockRelation.DirectReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", index, i, "C"), Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", i-1));
                    BlockRelation.DirectReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, String.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", index, i, "D"), Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", i-1));
                }
            }
        }
    }
}
