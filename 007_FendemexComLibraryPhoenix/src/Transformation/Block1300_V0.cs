/*
 * Describes a block whose byte offsets span 0 to 31: a 16-byte charger name at offset 0, then
 * bytes 16 to 31 split into 128 one-bit flags. There are four flags per RIC number, from RIC 1 to
 * RIC 32, each under a path such as RIC1A. The constructor registers every element with its byte,
 * bit and path, and publishes a name-length capability of 16. The Relation override walks the same
 * 32 RIC numbers and ties each flag to the address setting of the Pocsag RIC set one below its
 * number, reporting with Warning classification. Both parts build the flag paths from the same
 * format string, which is what joins a stored bit to its address reference.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Every flag here is registered by hand with a fixed RIC number and letter, so each path is
    /// complete and holds no {0} placeholder.
    /// </summary>
    internal class Block1300_V0 : Block
    {
        /// <summary>
        /// Registers the name first and then the flags in ascending byte and descending bit order.
        /// No two flags share a byte and bit, so a new entry needs a free slot within the bytes 16
        /// to 31 that the flags fill.
        /// </summary>
        public Block1300_V0() : base(0x1300, 0x00, 32)
        {
            // The name takes bytes 0 to 15, which is why the flags start at byte 16 and why the
            // Name/Length capability below is 16.
            AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Profile/Charger/Name", "Charger"));
            // Each flag is a 1-bit field, and the last argument 0 is passed to every flag alike.
            // Byte 16 holds RIC 1 in its upper half, with letters A to D at bit arguments 7, 6, 5
            // and 4.
            AddSetting(new BlockElementBitfield(this, 16, 7, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 1, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 16, 6, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 1, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 16, 5, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 1, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 16, 4, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 1, "D"), 0));
            // The lower half of the same byte, bit arguments 3 down to 0, carries the next RIC
            // number, so each byte serves two RIC numbers. RIC n goes to byte 16 + (n - 1) / 2,
            // and its letter A starts at bit 7 for odd n and at bit 3 for even n.
            AddSetting(new BlockElementBitfield(this, 16, 3, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 2, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 16, 2, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 2, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 16, 1, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 2, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 16, 0, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 2, "D"), 0));
            // Worked example of the rule: RIC 3 letter C gives byte 16 + 2 / 2 = 17. Odd n puts A
            // at bit 7, so C is bit 5, exactly as registered two lines below.
            AddSetting(new BlockElementBitfield(this, 17, 7, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 3, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 17, 6, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 3, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 17, 5, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 3, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 17, 4, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 3, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 17, 3, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 4, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 17, 2, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 4, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 17, 1, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 4, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 17, 0, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 4, "D"), 0));
            // Bytes 18 onward repeat the same pattern. When editing a line, the byte and bit
            // arguments and the RIC number and letter in the path have to change together: the
            // position decides where the bit is stored, and the path decides which setting it
            // feeds.
            AddSetting(new BlockElementBitfield(this, 18, 7, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 5, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 18, 6, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 5, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 18, 5, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 5, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 18, 4, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 5, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 18, 3, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 6, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 18, 2, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 6, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 18, 1, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 6, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 18, 0, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 6, "D"), 0));
            // Byte 19 holds RIC 7 and 8: (7 - 1) / 2 = 3 gives 16 + 3 = 19. RIC 8 is even, so its
            // letter A starts at bit 3.
            AddSetting(new BlockElementBitfield(this, 19, 7, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 7, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 19, 6, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 7, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 19, 5, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 7, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 19, 4, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 7, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 19, 3, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 8, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 19, 2, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 8, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 19, 1, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 8, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 19, 0, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 8, "D"), 0));
            // From byte 20 the RIC numbers reach two digits. The format call inserts the number
            // without padding, so RIC 9 becomes RIC9A and RIC 10 becomes RIC10A, the same form the
            // Relation loop produces from its counter.
            AddSetting(new BlockElementBitfield(this, 20, 7, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 9, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 20, 6, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 9, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 20, 5, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 9, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 20, 4, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 9, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 20, 3, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 10, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 20, 2, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 10, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 20, 1, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 10, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 20, 0, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 10, "D"), 0));
            // Byte 21 holds RIC 11 and 12, since 16 + 10 / 2 = 21.
            AddSetting(new BlockElementBitfield(this, 21, 7, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 11, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 21, 6, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 11, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 21, 5, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 11, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 21, 4, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 11, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 21, 3, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 12, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 21, 2, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 12, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 21, 1, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 12, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 21, 0, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 12, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 22, 7, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 13, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 22, 6, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 13, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 22, 5, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 13, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 22, 4, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 13, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 22, 3, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 14, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 22, 2, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 14, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 22, 1, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 14, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 22, 0, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 14, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 23, 7, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 15, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 23, 6, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 15, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 23, 5, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 15, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 23, 4, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 15, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 23, 3, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 16, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 23, 2, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 16, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 23, 1, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 16, "C"), 0));
            // RIC 16 letter D checks the even side of the rule. Even n starts A at bit 3, so D,
            // three letters after A, is bit 0 of byte 16 + 15 / 2 = 23.
            AddSetting(new BlockElementBitfield(this, 23, 0, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 16, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 24, 7, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 17, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 24, 6, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 17, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 24, 5, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 17, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 24, 4, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 17, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 24, 3, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 18, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 24, 2, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 18, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 24, 1, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 18, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 24, 0, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 18, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 25, 7, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 19, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 25, 6, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 19, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 25, 5, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 19, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 25, 4, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 19, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 25, 3, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 20, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 25, 2, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 20, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 25, 1, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 20, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 25, 0, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 20, "D"), 0));
            // RIC 21 and 22 share byte 26: for RIC 21, (21 - 1) / 2 = 10 and 16 + 10 = 26. RIC 22
            // gives 21 / 2 = 10 by integer division, landing in the same byte.
            AddSetting(new BlockElementBitfield(this, 26, 7, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 21, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 26, 6, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 21, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 26, 5, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 21, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 26, 4, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 21, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 26, 3, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 22, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 26, 2, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 22, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 26, 1, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 22, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 26, 0, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 22, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 27, 7, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 23, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 27, 6, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 23, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 27, 5, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 23, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 27, 4, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 23, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 27, 3, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 24, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 27, 2, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 24, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 27, 1, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 24, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 27, 0, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 24, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 28, 7, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 25, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 28, 6, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 25, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 28, 5, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 25, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 28, 4, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 25, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 28, 3, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 26, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 28, 2, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 26, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 28, 1, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 26, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 28, 0, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 26, "D"), 0));
            // Byte 29 holds RIC 27 in bits 7 to 4 and RIC 28 in bits 3 to 0; for RIC 28, 16 + 27 /
            // 2 = 16 + 13 = 29.
            AddSetting(new BlockElementBitfield(this, 29, 7, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 27, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 29, 6, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 27, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 29, 5, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 27, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 29, 4, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 27, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 29, 3, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 28, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 29, 2, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 28, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 29, 1, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 28, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 29, 0, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 28, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 30, 7, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 29, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 30, 6, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 29, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 30, 5, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 29, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 30, 4, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 29, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 30, 3, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 30, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 30, 2, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 30, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 30, 1, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 30, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 30, 0, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 30, "D"), 0));
            // Byte 31 is the last byte this constructor touches and holds RIC 31 and 32. A RIC 33
            // would need byte 32, beyond the offsets the constructor uses, and the Relation loop
            // bound of 32 would have to grow with it.
            AddSetting(new BlockElementBitfield(this, 31, 7, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 31, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 31, 6, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 31, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 31, 5, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 31, "C"), 0));
            AddSetting(new BlockElementBitfield(this, 31, 4, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 31, "D"), 0));
            AddSetting(new BlockElementBitfield(this, 31, 3, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 32, "A"), 0));
            AddSetting(new BlockElementBitfield(this, 31, 2, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 32, "B"), 0));
            AddSetting(new BlockElementBitfield(this, 31, 1, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 32, "C"), 0));
            // RIC 32 letter D closes the table at byte 31, bit 0, so all 128 flag slots of bytes
            // 16 to 31 are taken: 32 RIC numbers times 4 letters.
            AddSetting(new BlockElementBitfield(this, 31, 0, 1, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", 32, "D"), 0));

            // Publishes the name length as 16, the same count of bytes the name element occupies
            // at offset 0; the two numbers are kept equal.
            AddCapability("/Configuration/Capabilities/Profile/Charger/Name/Length", 16);
        }

        /// <summary>
        /// Links every charger flag to the address of a Pocsag RIC set, reading the settings from
        /// the configuration and adding its findings to the report.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // The counter runs from 1 to 32 so it can go straight into the flag path, which
            // numbers RIC from 1. The Pocsag set path is given i - 1, so RIC 1 flags refer to Set0
            // and RIC 32 flags to Set31.
            for (var i = 1; i <= 32; i++)
            {
                // DirectReference gets classification Warning, the flag path and the address path
                // that Block.Path builds from the Set{0} pattern and i - 1. The flag path must be
                // spelled exactly as in the constructor, or it names a setting no element
                // registered. The two trailing zeros are passed to all four calls alike.
                BlockRelation.DirectReference(configuration, report, Classification.Warning, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", i, "A"), Block.Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", i - 1), 0, 0);
                // Letters B, C and D repeat the call with the same target, so all four flags of
                // one RIC number refer to the same address setting. For i = 5, the paths RIC5A to
                // RIC5D all refer to the address path built with set index 4.
                BlockRelation.DirectReference(configuration, report, Classification.Warning, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", i, "B"), Block.Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", i - 1), 0, 0);
                BlockRelation.DirectReference(configuration, report, Classification.Warning, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", i, "C"), Block.Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", i - 1), 0, 0);
                BlockRelation.DirectReference(configuration, report, Classification.Warning, String.Format("/Configuration/Settings/Profile/Charger/RIC{0}{1}", i, "D"), Block.Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", i - 1), 0, 0);
            }
        }
    }
}
