/*
 * Describes a 56-byte block layout made of a 16-byte name at offset 0 and 320 one-bit flags in
 * bytes 16 to 55. The flags come in groups of four, A to D, for each RIC number from 1 to 80, with
 * two RIC numbers packed into each byte. The constructor registers every element under a
 * configuration path whose Set index is still a literal {0} placeholder, then announces a
 * name-length capability of 16. Relation takes a concrete storage definition and derives a
 * relative index from it. It puts that index into the Set placeholder and links each flag of RIC i
 * to the Pocsag RIC address path for set i - 1, passing Classification.Warning to the report.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    using Fendemex.ComLibrary.Phoenix.Settings;
    using Fendemex.ComLibrary.Phoenix.Data;
    using Fendemex.ComLibrary.Phoenix.Plausibility;

    /// <summary>
    /// Inherits Block and declares no fields of its own. All of the layout is built in the
    /// constructor, and Relation is the only member it overrides, so every instance carries the
    /// same element list.
    /// </summary>
    internal class Block1300_1301_V1 : Block
    {
        /// <summary>
        /// The base call passes 4864 and 4865, which are 0x1300 and 0x1301 (the pair in the class
        /// name), together with 1 and 56. The elements registered below cover byte 0 through byte
        /// 55, exactly 56 bytes. That matches the last argument, so any element placed beyond byte
        /// 55 would fall outside that number.
        /// </summary>
        public Block1300_1301_V1()
            : base(4864, 4865, 1, 56)
        {
            // Covers bytes 0 to 15, given as offset 0 and 16 bytes, and ends just before the first
            // flag byte at 16. Its 16 is the same value that the Name/Length capability reports at
            // the end of the constructor. Here the Set{0} placeholder is written out literally,
            // while the flag paths below reach the same shape through string.Format. The trailing
            // "Charger" is handed to BlockElementString unchanged.
            this.AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Profile/Charger/Set{0}/Name", "Charger"));

            // string.Format substitutes the string "{0}" for its own {0}, so the result keeps a
            // literal placeholder: /Configuration/Settings/Profile/Charger/Set{0}/RIC1A. Only {1}
            // and {2} become concrete here (1 and A). The Set index stays open, and Relation later
            // formats the same pattern with recorderIndex. Byte 16, bit 7 is the most significant
            // bit of the first flag byte.
            this.AddSetting(new BlockElementBitfield(this, 16, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 1, "A")));
            // Letters step down one bit each, with A at bit 7, B at 6, C at 5 and D at 4, so RIC 1
            // fills the upper four bits of byte 16. For RIC k and letter index L (A=0 to D=3),
            // byte = 16 + (k - 1) / 2 using integer division, and bit = 7 - 4 * ((k - 1) % 2) - L.
            // Here k = 1 and L = 1 give byte 16, bit 6.
            this.AddSetting(new BlockElementBitfield(this, 16, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 1, "B")));
            // The 1 appears on every line. Each bit position from 7 to 0 is used exactly once per
            // byte across bytes 16 to 55, so no two flags name the same byte and bit, and no bit
            // in that range is left unassigned.
            this.AddSetting(new BlockElementBitfield(this, 16, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 1, "C")));
            this.AddSetting(new BlockElementBitfield(this, 16, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 1, "D")));
            // Odd RIC numbers take the upper four bits of a byte and even ones the lower four. RIC
            // 2 therefore starts at bit 3 of the same byte 16. By the rule, k = 2 and L = 0 give
            // (2 - 1) / 2 = 0, so byte 16, and (2 - 1) % 2 = 1, so bit 7 - 4 - 0 = 3.
            this.AddSetting(new BlockElementBitfield(this, 16, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 2, "A")));
            this.AddSetting(new BlockElementBitfield(this, 16, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 2, "B")));
            this.AddSetting(new BlockElementBitfield(this, 16, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 2, "C")));
            // Bit 0 of byte 16 completes RIC 2 with its D flag. The next flag moves to byte 17
            // instead of continuing inside byte 16, because each byte holds exactly eight flags:
            // two RIC numbers of four letters each.
            this.AddSetting(new BlockElementBitfield(this, 16, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 2, "D")));
            // Byte 17 begins RIC 3. Check: k = 3 gives (3 - 1) / 2 = 1, so byte 16 + 1 = 17, and
            // (3 - 1) % 2 = 0, so A lands on bit 7. Registration follows the byte layout,
            // ascending by byte and then descending by bit, so each run of eight lines belongs to
            // a single byte.
            this.AddSetting(new BlockElementBitfield(this, 17, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 3, "A")));
            this.AddSetting(new BlockElementBitfield(this, 17, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 3, "B")));
            this.AddSetting(new BlockElementBitfield(this, 17, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 3, "C")));
            this.AddSetting(new BlockElementBitfield(this, 17, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 3, "D")));
            // For RIC 4, k = 4 gives (4 - 1) / 2 = 1 with remainder 1. That places A at byte 17,
            // bit 7 - 4 - 0 = 3, as on this line, and its D flag at bit 0 is the last flag in byte
            // 17.
            this.AddSetting(new BlockElementBitfield(this, 17, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 4, "A")));
            this.AddSetting(new BlockElementBitfield(this, 17, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 4, "B")));
            this.AddSetting(new BlockElementBitfield(this, 17, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 4, "C")));
            this.AddSetting(new BlockElementBitfield(this, 17, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 4, "D")));
            // From here the pattern repeats unchanged every eight lines. Byte 18 carries RIC 5 in
            // bits 7 to 4 and RIC 6 in bits 3 to 0. Any flag inserted later needs a byte and bit
            // not already listed here, or two paths would point at the same position.
            this.AddSetting(new BlockElementBitfield(this, 18, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 5, "A")));
            this.AddSetting(new BlockElementBitfield(this, 18, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 5, "B")));
            this.AddSetting(new BlockElementBitfield(this, 18, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 5, "C")));
            this.AddSetting(new BlockElementBitfield(this, 18, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 5, "D")));
            this.AddSetting(new BlockElementBitfield(this, 18, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 6, "A")));
            this.AddSetting(new BlockElementBitfield(this, 18, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 6, "B")));
            this.AddSetting(new BlockElementBitfield(this, 18, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 6, "C")));
            this.AddSetting(new BlockElementBitfield(this, 18, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 6, "D")));
            this.AddSetting(new BlockElementBitfield(this, 19, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 7, "A")));
            this.AddSetting(new BlockElementBitfield(this, 19, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 7, "B")));
            this.AddSetting(new BlockElementBitfield(this, 19, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 7, "C")));
            this.AddSetting(new BlockElementBitfield(this, 19, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 7, "D")));
            this.AddSetting(new BlockElementBitfield(this, 19, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 8, "A")));
            this.AddSetting(new BlockElementBitfield(this, 19, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 8, "B")));
            this.AddSetting(new BlockElementBitfield(this, 19, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 8, "C")));
            this.AddSetting(new BlockElementBitfield(this, 19, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 8, "D")));
            // Byte 20 is the fifth flag byte and holds RIC 9 and RIC 10. In general, byte 16 + m
            // holds RIC 2m + 1 in its upper bits and RIC 2m + 2 in its lower bits. Here m = 4
            // gives 9 and 10.
            this.AddSetting(new BlockElementBitfield(this, 20, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 9, "A")));
            this.AddSetting(new BlockElementBitfield(this, 20, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 9, "B")));
            this.AddSetting(new BlockElementBitfield(this, 20, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 9, "C")));
            this.AddSetting(new BlockElementBitfield(this, 20, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 9, "D")));
            this.AddSetting(new BlockElementBitfield(this, 20, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 10, "A")));
            this.AddSetting(new BlockElementBitfield(this, 20, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 10, "B")));
            this.AddSetting(new BlockElementBitfield(this, 20, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 10, "C")));
            this.AddSetting(new BlockElementBitfield(this, 20, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 10, "D")));
            this.AddSetting(new BlockElementBitfield(this, 21, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 11, "A")));
            this.AddSetting(new BlockElementBitfield(this, 21, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 11, "B")));
            this.AddSetting(new BlockElementBitfield(this, 21, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 11, "C")));
            this.AddSetting(new BlockElementBitfield(this, 21, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 11, "D")));
            this.AddSetting(new BlockElementBitfield(this, 21, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 12, "A")));
            this.AddSetting(new BlockElementBitfield(this, 21, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 12, "B")));
            this.AddSetting(new BlockElementBitfield(this, 21, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 12, "C")));
            this.AddSetting(new BlockElementBitfield(this, 21, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 12, "D")));
            // Reading the layout backwards, a flag at byte b, bit p belongs to RIC 2 * (b - 16) +
            // 1 when p is 4 to 7, or to the next RIC when p is 0 to 3. Its letter index is 7 - p
            // or 3 - p respectively. For byte 22, bit 7, that gives RIC 13, letter A.
            this.AddSetting(new BlockElementBitfield(this, 22, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 13, "A")));
            this.AddSetting(new BlockElementBitfield(this, 22, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 13, "B")));
            this.AddSetting(new BlockElementBitfield(this, 22, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 13, "C")));
            this.AddSetting(new BlockElementBitfield(this, 22, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 13, "D")));
            this.AddSetting(new BlockElementBitfield(this, 22, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 14, "A")));
            this.AddSetting(new BlockElementBitfield(this, 22, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 14, "B")));
            this.AddSetting(new BlockElementBitfield(this, 22, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 14, "C")));
            this.AddSetting(new BlockElementBitfield(this, 22, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 14, "D")));
            this.AddSetting(new BlockElementBitfield(this, 23, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 15, "A")));
            this.AddSetting(new BlockElementBitfield(this, 23, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 15, "B")));
            this.AddSetting(new BlockElementBitfield(this, 23, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 15, "C")));
            this.AddSetting(new BlockElementBitfield(this, 23, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 15, "D")));
            this.AddSetting(new BlockElementBitfield(this, 23, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 16, "A")));
            this.AddSetting(new BlockElementBitfield(this, 23, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 16, "B")));
            this.AddSetting(new BlockElementBitfield(this, 23, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 16, "C")));
            this.AddSetting(new BlockElementBitfield(this, 23, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 16, "D")));
            // Byte 24 is at offset 8 within the flag area. The flag area starts at byte 16 only
            // because the name occupies the first 16 bytes, so changing the name's offset or
            // length would move every byte number on these lines.
            this.AddSetting(new BlockElementBitfield(this, 24, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 17, "A")));
            this.AddSetting(new BlockElementBitfield(this, 24, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 17, "B")));
            this.AddSetting(new BlockElementBitfield(this, 24, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 17, "C")));
            this.AddSetting(new BlockElementBitfield(this, 24, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 17, "D")));
            this.AddSetting(new BlockElementBitfield(this, 24, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 18, "A")));
            this.AddSetting(new BlockElementBitfield(this, 24, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 18, "B")));
            this.AddSetting(new BlockElementBitfield(this, 24, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 18, "C")));
            this.AddSetting(new BlockElementBitfield(this, 24, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 18, "D")));
            this.AddSetting(new BlockElementBitfield(this, 25, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 19, "A")));
            this.AddSetting(new BlockElementBitfield(this, 25, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 19, "B")));
            this.AddSetting(new BlockElementBitfield(this, 25, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 19, "C")));
            this.AddSetting(new BlockElementBitfield(this, 25, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 19, "D")));
            this.AddSetting(new BlockElementBitfield(this, 25, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 20, "A")));
            this.AddSetting(new BlockElementBitfield(this, 25, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 20, "B")));
            this.AddSetting(new BlockElementBitfield(this, 25, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 20, "C")));
            this.AddSetting(new BlockElementBitfield(this, 25, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 20, "D")));
            // Relation checks RIC 21 against the Pocsag RIC set with index 20, because its loop
            // passes i - 1 for RIC number i. All four letters of RIC 21, on bits 7 to 4 of byte
            // 26, refer to that one set.
            this.AddSetting(new BlockElementBitfield(this, 26, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 21, "A")));
            this.AddSetting(new BlockElementBitfield(this, 26, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 21, "B")));
            this.AddSetting(new BlockElementBitfield(this, 26, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 21, "C")));
            this.AddSetting(new BlockElementBitfield(this, 26, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 21, "D")));
            this.AddSetting(new BlockElementBitfield(this, 26, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 22, "A")));
            this.AddSetting(new BlockElementBitfield(this, 26, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 22, "B")));
            this.AddSetting(new BlockElementBitfield(this, 26, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 22, "C")));
            this.AddSetting(new BlockElementBitfield(this, 26, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 22, "D")));
            this.AddSetting(new BlockElementBitfield(this, 27, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 23, "A")));
            this.AddSetting(new BlockElementBitfield(this, 27, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 23, "B")));
            this.AddSetting(new BlockElementBitfield(this, 27, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 23, "C")));
            this.AddSetting(new BlockElementBitfield(this, 27, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 23, "D")));
            this.AddSetting(new BlockElementBitfield(this, 27, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 24, "A")));
            this.AddSetting(new BlockElementBitfield(this, 27, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 24, "B")));
            this.AddSetting(new BlockElementBitfield(this, 27, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 24, "C")));
            this.AddSetting(new BlockElementBitfield(this, 27, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 24, "D")));
            // Bits of byte 28 are assigned as follows: 7 = RIC 25 A, 6 = B, 5 = C, 4 = D, 3 = RIC
            // 26 A, 2 = B, 1 = C, 0 = D. In every flag byte, A sits on bit 7 or bit 3 and D on bit
            // 4 or bit 0.
            this.AddSetting(new BlockElementBitfield(this, 28, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 25, "A")));
            this.AddSetting(new BlockElementBitfield(this, 28, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 25, "B")));
            this.AddSetting(new BlockElementBitfield(this, 28, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 25, "C")));
            this.AddSetting(new BlockElementBitfield(this, 28, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 25, "D")));
            this.AddSetting(new BlockElementBitfield(this, 28, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 26, "A")));
            this.AddSetting(new BlockElementBitfield(this, 28, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 26, "B")));
            this.AddSetting(new BlockElementBitfield(this, 28, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 26, "C")));
            this.AddSetting(new BlockElementBitfield(this, 28, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 26, "D")));
            this.AddSetting(new BlockElementBitfield(this, 29, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 27, "A")));
            this.AddSetting(new BlockElementBitfield(this, 29, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 27, "B")));
            this.AddSetting(new BlockElementBitfield(this, 29, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 27, "C")));
            this.AddSetting(new BlockElementBitfield(this, 29, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 27, "D")));
            this.AddSetting(new BlockElementBitfield(this, 29, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 28, "A")));
            this.AddSetting(new BlockElementBitfield(this, 29, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 28, "B")));
            this.AddSetting(new BlockElementBitfield(this, 29, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 28, "C")));
            this.AddSetting(new BlockElementBitfield(this, 29, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 28, "D")));
            this.AddSetting(new BlockElementBitfield(this, 30, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 29, "A")));
            this.AddSetting(new BlockElementBitfield(this, 30, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 29, "B")));
            this.AddSetting(new BlockElementBitfield(this, 30, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 29, "C")));
            this.AddSetting(new BlockElementBitfield(this, 30, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 29, "D")));
            this.AddSetting(new BlockElementBitfield(this, 30, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 30, "A")));
            this.AddSetting(new BlockElementBitfield(this, 30, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 30, "B")));
            this.AddSetting(new BlockElementBitfield(this, 30, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 30, "C")));
            this.AddSetting(new BlockElementBitfield(this, 30, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 30, "D")));
            // Here the byte number and the RIC number happen to coincide, since 16 + (31 - 1) / 2
            // = 31. Past this point the RIC number grows twice as fast as the byte number. RIC 33
            // is already at byte 32.
            this.AddSetting(new BlockElementBitfield(this, 31, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 31, "A")));
            this.AddSetting(new BlockElementBitfield(this, 31, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 31, "B")));
            this.AddSetting(new BlockElementBitfield(this, 31, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 31, "C")));
            this.AddSetting(new BlockElementBitfield(this, 31, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 31, "D")));
            this.AddSetting(new BlockElementBitfield(this, 31, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 32, "A")));
            this.AddSetting(new BlockElementBitfield(this, 31, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 32, "B")));
            this.AddSetting(new BlockElementBitfield(this, 31, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 32, "C")));
            this.AddSetting(new BlockElementBitfield(this, 31, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 32, "D")));
            this.AddSetting(new BlockElementBitfield(this, 32, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 33, "A")));
            this.AddSetting(new BlockElementBitfield(this, 32, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 33, "B")));
            this.AddSetting(new BlockElementBitfield(this, 32, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 33, "C")));
            this.AddSetting(new BlockElementBitfield(this, 32, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 33, "D")));
            this.AddSetting(new BlockElementBitfield(this, 32, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 34, "A")));
            this.AddSetting(new BlockElementBitfield(this, 32, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 34, "B")));
            this.AddSetting(new BlockElementBitfield(this, 32, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 34, "C")));
            this.AddSetting(new BlockElementBitfield(this, 32, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 34, "D")));
            // Byte 33 holds RIC 35 and RIC 36. Check for RIC 36, letter D: (36 - 1) / 2 = 17 gives
            // byte 33, and 35 % 2 = 1 gives bit 7 - 4 - 3 = 0, which is the last line of this
            // group.
            this.AddSetting(new BlockElementBitfield(this, 33, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 35, "A")));
            this.AddSetting(new BlockElementBitfield(this, 33, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 35, "B")));
            this.AddSetting(new BlockElementBitfield(this, 33, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 35, "C")));
            this.AddSetting(new BlockElementBitfield(this, 33, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 35, "D")));
            this.AddSetting(new BlockElementBitfield(this, 33, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 36, "A")));
            this.AddSetting(new BlockElementBitfield(this, 33, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 36, "B")));
            this.AddSetting(new BlockElementBitfield(this, 33, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 36, "C")));
            this.AddSetting(new BlockElementBitfield(this, 33, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 36, "D")));
            this.AddSetting(new BlockElementBitfield(this, 34, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 37, "A")));
            this.AddSetting(new BlockElementBitfield(this, 34, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 37, "B")));
            this.AddSetting(new BlockElementBitfield(this, 34, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 37, "C")));
            this.AddSetting(new BlockElementBitfield(this, 34, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 37, "D")));
            this.AddSetting(new BlockElementBitfield(this, 34, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 38, "A")));
            this.AddSetting(new BlockElementBitfield(this, 34, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 38, "B")));
            this.AddSetting(new BlockElementBitfield(this, 34, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 38, "C")));
            this.AddSetting(new BlockElementBitfield(this, 34, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 38, "D")));
            this.AddSetting(new BlockElementBitfield(this, 35, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 39, "A")));
            this.AddSetting(new BlockElementBitfield(this, 35, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 39, "B")));
            this.AddSetting(new BlockElementBitfield(this, 35, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 39, "C")));
            this.AddSetting(new BlockElementBitfield(this, 35, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 39, "D")));
            this.AddSetting(new BlockElementBitfield(this, 35, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 40, "A")));
            this.AddSetting(new BlockElementBitfield(this, 35, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 40, "B")));
            this.AddSetting(new BlockElementBitfield(this, 35, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 40, "C")));
            this.AddSetting(new BlockElementBitfield(this, 35, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 40, "D")));
            // RIC 41 starts the second half of the flag area. RIC 1 to 40 fill bytes 16 to 35, and
            // RIC 41 to 80 fill bytes 36 to 55, twenty bytes each. Check: (41 - 1) / 2 = 20, so
            // byte 36.
            this.AddSetting(new BlockElementBitfield(this, 36, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 41, "A")));
            this.AddSetting(new BlockElementBitfield(this, 36, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 41, "B")));
            this.AddSetting(new BlockElementBitfield(this, 36, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 41, "C")));
            this.AddSetting(new BlockElementBitfield(this, 36, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 41, "D")));
            this.AddSetting(new BlockElementBitfield(this, 36, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 42, "A")));
            this.AddSetting(new BlockElementBitfield(this, 36, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 42, "B")));
            this.AddSetting(new BlockElementBitfield(this, 36, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 42, "C")));
            this.AddSetting(new BlockElementBitfield(this, 36, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 42, "D")));
            this.AddSetting(new BlockElementBitfield(this, 37, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 43, "A")));
            this.AddSetting(new BlockElementBitfield(this, 37, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 43, "B")));
            this.AddSetting(new BlockElementBitfield(this, 37, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 43, "C")));
            this.AddSetting(new BlockElementBitfield(this, 37, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 43, "D")));
            this.AddSetting(new BlockElementBitfield(this, 37, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 44, "A")));
            this.AddSetting(new BlockElementBitfield(this, 37, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 44, "B")));
            this.AddSetting(new BlockElementBitfield(this, 37, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 44, "C")));
            this.AddSetting(new BlockElementBitfield(this, 37, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 44, "D")));
            this.AddSetting(new BlockElementBitfield(this, 38, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 45, "A")));
            this.AddSetting(new BlockElementBitfield(this, 38, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 45, "B")));
            this.AddSetting(new BlockElementBitfield(this, 38, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 45, "C")));
            this.AddSetting(new BlockElementBitfield(this, 38, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 45, "D")));
            this.AddSetting(new BlockElementBitfield(this, 38, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 46, "A")));
            this.AddSetting(new BlockElementBitfield(this, 38, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 46, "B")));
            this.AddSetting(new BlockElementBitfield(this, 38, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 46, "C")));
            this.AddSetting(new BlockElementBitfield(this, 38, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 46, "D")));
            // Byte 39 holds RIC 47 and RIC 48. For RIC 47, letter C: (47 - 1) / 2 = 23 gives byte
            // 39, and 46 % 2 = 0 gives bit 7 - 0 - 2 = 5, as two lines below.
            this.AddSetting(new BlockElementBitfield(this, 39, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 47, "A")));
            this.AddSetting(new BlockElementBitfield(this, 39, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 47, "B")));
            this.AddSetting(new BlockElementBitfield(this, 39, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 47, "C")));
            this.AddSetting(new BlockElementBitfield(this, 39, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 47, "D")));
            this.AddSetting(new BlockElementBitfield(this, 39, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 48, "A")));
            this.AddSetting(new BlockElementBitfield(this, 39, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 48, "B")));
            this.AddSetting(new BlockElementBitfield(this, 39, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 48, "C")));
            this.AddSetting(new BlockElementBitfield(this, 39, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 48, "D")));
            this.AddSetting(new BlockElementBitfield(this, 40, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 49, "A")));
            this.AddSetting(new BlockElementBitfield(this, 40, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 49, "B")));
            this.AddSetting(new BlockElementBitfield(this, 40, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 49, "C")));
            this.AddSetting(new BlockElementBitfield(this, 40, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 49, "D")));
            this.AddSetting(new BlockElementBitfield(this, 40, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 50, "A")));
            this.AddSetting(new BlockElementBitfield(this, 40, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 50, "B")));
            this.AddSetting(new BlockElementBitfield(this, 40, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 50, "C")));
            this.AddSetting(new BlockElementBitfield(this, 40, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 50, "D")));
            this.AddSetting(new BlockElementBitfield(this, 41, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 51, "A")));
            this.AddSetting(new BlockElementBitfield(this, 41, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 51, "B")));
            this.AddSetting(new BlockElementBitfield(this, 41, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 51, "C")));
            this.AddSetting(new BlockElementBitfield(this, 41, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 51, "D")));
            this.AddSetting(new BlockElementBitfield(this, 41, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 52, "A")));
            this.AddSetting(new BlockElementBitfield(this, 41, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 52, "B")));
            this.AddSetting(new BlockElementBitfield(this, 41, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 52, "C")));
            this.AddSetting(new BlockElementBitfield(this, 41, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 52, "D")));
            // Byte 42 holds RIC 53 and RIC 54. In Relation these refer to Pocsag RIC sets 52 and
            // 53, one below each RIC number, with all four letters of a RIC number sharing one
            // set.
            this.AddSetting(new BlockElementBitfield(this, 42, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 53, "A")));
            this.AddSetting(new BlockElementBitfield(this, 42, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 53, "B")));
            this.AddSetting(new BlockElementBitfield(this, 42, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 53, "C")));
            this.AddSetting(new BlockElementBitfield(this, 42, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 53, "D")));
            this.AddSetting(new BlockElementBitfield(this, 42, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 54, "A")));
            this.AddSetting(new BlockElementBitfield(this, 42, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 54, "B")));
            this.AddSetting(new BlockElementBitfield(this, 42, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 54, "C")));
            this.AddSetting(new BlockElementBitfield(this, 42, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 54, "D")));
            this.AddSetting(new BlockElementBitfield(this, 43, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 55, "A")));
            this.AddSetting(new BlockElementBitfield(this, 43, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 55, "B")));
            this.AddSetting(new BlockElementBitfield(this, 43, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 55, "C")));
            this.AddSetting(new BlockElementBitfield(this, 43, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 55, "D")));
            this.AddSetting(new BlockElementBitfield(this, 43, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 56, "A")));
            this.AddSetting(new BlockElementBitfield(this, 43, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 56, "B")));
            this.AddSetting(new BlockElementBitfield(this, 43, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 56, "C")));
            this.AddSetting(new BlockElementBitfield(this, 43, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 56, "D")));
            this.AddSetting(new BlockElementBitfield(this, 44, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 57, "A")));
            this.AddSetting(new BlockElementBitfield(this, 44, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 57, "B")));
            this.AddSetting(new BlockElementBitfield(this, 44, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 57, "C")));
            this.AddSetting(new BlockElementBitfield(this, 44, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 57, "D")));
            this.AddSetting(new BlockElementBitfield(this, 44, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 58, "A")));
            this.AddSetting(new BlockElementBitfield(this, 44, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 58, "B")));
            this.AddSetting(new BlockElementBitfield(this, 44, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 58, "C")));
            this.AddSetting(new BlockElementBitfield(this, 44, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 58, "D")));
            // Byte 45 holds RIC 59 and RIC 60. For RIC 60, letter A: (60 - 1) / 2 = 29 gives byte
            // 45, and 59 % 2 = 1 gives bit 3. Both values follow from the number alone.
            this.AddSetting(new BlockElementBitfield(this, 45, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 59, "A")));
            this.AddSetting(new BlockElementBitfield(this, 45, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 59, "B")));
            this.AddSetting(new BlockElementBitfield(this, 45, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 59, "C")));
            this.AddSetting(new BlockElementBitfield(this, 45, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 59, "D")));
            this.AddSetting(new BlockElementBitfield(this, 45, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 60, "A")));
            this.AddSetting(new BlockElementBitfield(this, 45, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 60, "B")));
            this.AddSetting(new BlockElementBitfield(this, 45, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 60, "C")));
            this.AddSetting(new BlockElementBitfield(this, 45, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 60, "D")));
            this.AddSetting(new BlockElementBitfield(this, 46, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 61, "A")));
            this.AddSetting(new BlockElementBitfield(this, 46, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 61, "B")));
            this.AddSetting(new BlockElementBitfield(this, 46, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 61, "C")));
            this.AddSetting(new BlockElementBitfield(this, 46, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 61, "D")));
            this.AddSetting(new BlockElementBitfield(this, 46, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 62, "A")));
            this.AddSetting(new BlockElementBitfield(this, 46, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 62, "B")));
            this.AddSetting(new BlockElementBitfield(this, 46, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 62, "C")));
            this.AddSetting(new BlockElementBitfield(this, 46, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 62, "D")));
            this.AddSetting(new BlockElementBitfield(this, 47, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 63, "A")));
            this.AddSetting(new BlockElementBitfield(this, 47, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 63, "B")));
            this.AddSetting(new BlockElementBitfield(this, 47, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 63, "C")));
            this.AddSetting(new BlockElementBitfield(this, 47, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 63, "D")));
            this.AddSetting(new BlockElementBitfield(this, 47, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 64, "A")));
            this.AddSetting(new BlockElementBitfield(this, 47, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 64, "B")));
            this.AddSetting(new BlockElementBitfield(this, 47, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 64, "C")));
            this.AddSetting(new BlockElementBitfield(this, 47, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 64, "D")));
            // Byte 48 holds RIC 65 and RIC 66. As with every flag line, the path comes out of
            // string.Format with Set{0} still literal, for example
            // /Configuration/Settings/Profile/Charger/Set{0}/RIC65A on this line.
            this.AddSetting(new BlockElementBitfield(this, 48, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 65, "A")));
            this.AddSetting(new BlockElementBitfield(this, 48, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 65, "B")));
            this.AddSetting(new BlockElementBitfield(this, 48, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 65, "C")));
            this.AddSetting(new BlockElementBitfield(this, 48, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 65, "D")));
            this.AddSetting(new BlockElementBitfield(this, 48, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 66, "A")));
            this.AddSetting(new BlockElementBitfield(this, 48, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 66, "B")));
            this.AddSetting(new BlockElementBitfield(this, 48, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 66, "C")));
            this.AddSetting(new BlockElementBitfield(this, 48, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 66, "D")));
            this.AddSetting(new BlockElementBitfield(this, 49, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 67, "A")));
            this.AddSetting(new BlockElementBitfield(this, 49, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 67, "B")));
            this.AddSetting(new BlockElementBitfield(this, 49, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 67, "C")));
            this.AddSetting(new BlockElementBitfield(this, 49, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 67, "D")));
            this.AddSetting(new BlockElementBitfield(this, 49, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 68, "A")));
            this.AddSetting(new BlockElementBitfield(this, 49, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 68, "B")));
            this.AddSetting(new BlockElementBitfield(this, 49, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 68, "C")));
            this.AddSetting(new BlockElementBitfield(this, 49, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 68, "D")));
            this.AddSetting(new BlockElementBitfield(this, 50, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 69, "A")));
            this.AddSetting(new BlockElementBitfield(this, 50, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 69, "B")));
            this.AddSetting(new BlockElementBitfield(this, 50, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 69, "C")));
            this.AddSetting(new BlockElementBitfield(this, 50, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 69, "D")));
            this.AddSetting(new BlockElementBitfield(this, 50, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 70, "A")));
            this.AddSetting(new BlockElementBitfield(this, 50, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 70, "B")));
            this.AddSetting(new BlockElementBitfield(this, 50, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 70, "C")));
            this.AddSetting(new BlockElementBitfield(this, 50, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 70, "D")));
            // Byte 51 holds RIC 71 and RIC 72. Only four flag bytes remain after the next one:
            // bytes 52 to 55 carry RIC 73 to 80.
            this.AddSetting(new BlockElementBitfield(this, 51, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 71, "A")));
            this.AddSetting(new BlockElementBitfield(this, 51, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 71, "B")));
            this.AddSetting(new BlockElementBitfield(this, 51, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 71, "C")));
            this.AddSetting(new BlockElementBitfield(this, 51, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 71, "D")));
            this.AddSetting(new BlockElementBitfield(this, 51, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 72, "A")));
            this.AddSetting(new BlockElementBitfield(this, 51, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 72, "B")));
            this.AddSetting(new BlockElementBitfield(this, 51, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 72, "C")));
            this.AddSetting(new BlockElementBitfield(this, 51, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 72, "D")));
            this.AddSetting(new BlockElementBitfield(this, 52, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 73, "A")));
            this.AddSetting(new BlockElementBitfield(this, 52, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 73, "B")));
            this.AddSetting(new BlockElementBitfield(this, 52, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 73, "C")));
            this.AddSetting(new BlockElementBitfield(this, 52, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 73, "D")));
            this.AddSetting(new BlockElementBitfield(this, 52, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 74, "A")));
            this.AddSetting(new BlockElementBitfield(this, 52, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 74, "B")));
            this.AddSetting(new BlockElementBitfield(this, 52, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 74, "C")));
            this.AddSetting(new BlockElementBitfield(this, 52, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 74, "D")));
            this.AddSetting(new BlockElementBitfield(this, 53, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 75, "A")));
            this.AddSetting(new BlockElementBitfield(this, 53, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 75, "B")));
            this.AddSetting(new BlockElementBitfield(this, 53, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 75, "C")));
            this.AddSetting(new BlockElementBitfield(this, 53, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 75, "D")));
            this.AddSetting(new BlockElementBitfield(this, 53, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 76, "A")));
            this.AddSetting(new BlockElementBitfield(this, 53, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 76, "B")));
            this.AddSetting(new BlockElementBitfield(this, 53, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 76, "C")));
            this.AddSetting(new BlockElementBitfield(this, 53, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 76, "D")));
            // Byte 54 holds RIC 77 and RIC 78, the second-to-last flag byte. For RIC 78, letter B:
            // (78 - 1) / 2 = 38 gives byte 54, and 77 % 2 = 1 gives bit 7 - 4 - 1 = 2.
            this.AddSetting(new BlockElementBitfield(this, 54, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 77, "A")));
            this.AddSetting(new BlockElementBitfield(this, 54, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 77, "B")));
            this.AddSetting(new BlockElementBitfield(this, 54, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 77, "C")));
            this.AddSetting(new BlockElementBitfield(this, 54, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 77, "D")));
            this.AddSetting(new BlockElementBitfield(this, 54, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 78, "A")));
            this.AddSetting(new BlockElementBitfield(this, 54, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 78, "B")));
            this.AddSetting(new BlockElementBitfield(this, 54, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 78, "C")));
            this.AddSetting(new BlockElementBitfield(this, 54, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 78, "D")));
            // Byte 55 is the final byte of the layout and holds RIC 79 and RIC 80. Check: (79 - 1)
            // / 2 = 39, so byte 55, bit 7 for A. Byte 55 as the last used byte is what makes the
            // layout 56 bytes long.
            this.AddSetting(new BlockElementBitfield(this, 55, 7, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 79, "A")));
            this.AddSetting(new BlockElementBitfield(this, 55, 6, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 79, "B")));
            this.AddSetting(new BlockElementBitfield(this, 55, 5, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 79, "C")));
            this.AddSetting(new BlockElementBitfield(this, 55, 4, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 79, "D")));
            this.AddSetting(new BlockElementBitfield(this, 55, 3, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 80, "A")));
            this.AddSetting(new BlockElementBitfield(this, 55, 2, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 80, "B")));
            this.AddSetting(new BlockElementBitfield(this, 55, 1, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 80, "C")));
            // The last flag is RIC 80, letter D, at byte 55, bit 0: 79 / 2 = 39 gives byte 55, and
            // 79 % 2 = 1 gives 7 - 4 - 3 = 0. RIC 80 is also the upper bound of the loop in
            // Relation, so a RIC 81 added here would get no relation unless that bound grows with
            // it.
            this.AddSetting(new BlockElementBitfield(this, 55, 0, 1, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", "{0}", 80, "D")));
            
            // Registers 16 under the Name/Length capability path. That is the same number as the
            // byte length of the name string at offset 0. Keeping the two equal keeps the
            // announced length in step with the layout, where the flag area starts right after
            // those 16 bytes.
            this.AddCapability("/Configuration/Capabilities/Profile/Charger/Name/Length", 16);
        }
        /// <summary>
        /// Receives a configuration, a storage definition and a report, and reads no field of this
        /// class. Its work consists of 320 calls to BlockRelation.DirectReference, four per RIC
        /// number. The storage definition is used only to derive the Set index.
        /// </summary>
        protected override void Relation(Fendemex.ComLibrary.Phoenix.Settings.Configuration configuration, Fendemex.ComLibrary.Phoenix.Data.StorageBlockDefinition storageDefinition, Fendemex.ComLibrary.Phoenix.Plausibility.Report report)
        {
            // RelativeIndex turns the storage definition into the number placed after Set in each
            // source path. This is where the literal {0} left by the constructor's paths is given
            // one concrete value. For example, a result of 0 makes every source path begin with
            // /Configuration/Settings/Profile/Charger/Set0/.
            int recorderIndex = this.RelativeIndex(storageDefinition);

            // i runs from 1 to 80 inclusive, matching the RIC numbers 1 to 80 registered in the
            // constructor. This bound and the constructor's element list have to change together.
            // Otherwise flags would be registered without relations, or relations would name paths
            // that no element registers.
            for (int i = 1; i <= 80; i++)
            {
                // The source path is letter A of RIC i under Set{recorderIndex}. With
                // recorderIndex 2 and i 5 it becomes
                // /Configuration/Settings/Profile/Charger/Set2/RIC5A, the concrete form of the
                // element at byte 18, bit 7. The target receives i - 1, so RIC numbers here start
                // at 1 while the Pocsag RIC sets are indexed from 0: RIC 5 refers to set 4.
                BlockRelation.DirectReference(configuration, report, Classification.Warning, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", recorderIndex, i, "A"), Block.Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", new object[] { i - 1 }));
                // Letter B uses the same target as A. The four calls in each pass differ only in
                // the letter, so all flags of one RIC number refer to one Pocsag RIC address path.
                // Every call gets the same configuration and report objects.
                BlockRelation.DirectReference(configuration, report, Classification.Warning, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", recorderIndex, i, "B"), Block.Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", new object[] { i - 1 }));
                // Classification.Warning is passed on each of the 320 calls, and no call in this
                // method passes a different classification. For i = 80 this call's source is
                // RIC80C, the element at byte 55, bit 1, and its target index is 79.
                BlockRelation.DirectReference(configuration, report, Classification.Warning, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", recorderIndex, i, "C"), Block.Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", new object[] { i - 1 }));
                // Letter D completes the group for i. Calls run in ascending i, and within each i
                // in the order A, B, C, D. So the first call concerns RIC1A with set 0 and the
                // last concerns RIC80D with set 79.
                BlockRelation.DirectReference(configuration, report, Classification.Warning, string.Format("/Configuration/Settings/Profile/Charger/Set{0}/RIC{1}{2}", recorderIndex, i, "D"), Block.Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", new object[] { i - 1 }));
            }
        }
    }
}
