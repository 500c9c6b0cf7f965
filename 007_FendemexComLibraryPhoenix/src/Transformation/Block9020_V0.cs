/*
 * Declares a Block subclass that registers 128 bitfield settings of width 4 across 64 consecutive
 * byte offsets, then checks each of them against three related configuration paths. The
 * constructor adds the fields through AddSetting, one for each path from RIC1A to RIC32D, two to a
 * byte. The Relation override builds the same 128 paths in the same order and passes each one to a
 * private overload. That overload opens a counting helper on the report and runs three
 * indexed-reference checks through it. Inside this class the path string is the only link between
 * a registered field and its check, so the constructor and the loop must build it identically.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// The attribute only tells the code analyzer to suppress rule IDE0059 for this class; it
    /// changes nothing about what the class does at run time.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unbenötigter Wert \"Assignment\".", Justification = "<Ausstehend>")]
    class Block9020_V0 : Block
    {
        /// <summary>
        /// The byte offsets registered below run from 0 to 63, which is sixty-four distinct
        /// offsets, the same count as the last base-constructor argument. Adding an entry past
        /// offset 63 would go beyond that count unless that argument is changed with it.
        /// </summary>
        public Block9020_V0() : base(36896, 0, 64)
        {
            // Every registration follows one rule. RIC n with letter A or B uses byte offset 2 ×
            // (n − 1), and letter C or D uses the offset after it. A and C pass 4 as the third
            // argument, B and D pass 0, and all pass width 4, 15 and the same four-byte array. The
            // interpolation formats the integer and the literal letter into the path, so this line
            // yields .../Mapping/RIC1A.
            AddSetting(new BlockElementBitfield(this, 0, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{1}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            // Repeats offset 0 with 0 in place of 4. Every offset in the table is used exactly
            // twice, once with 4 and once with 0, and both uses have width 4.
            AddSetting(new BlockElementBitfield(this, 0, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{1}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            // C and D move to the next offset, so each RIC number owns a pair of offsets; RIC1
            // takes 0 and 1.
            AddSetting(new BlockElementBitfield(this, 1, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{1}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 1, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{1}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            // RIC2 starts at offset 2 = 2 × (2 − 1), and the stride of two offsets per RIC number
            // continues unchanged through RIC32.
            AddSetting(new BlockElementBitfield(this, 2, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{2}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 2, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{2}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 3, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{2}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 3, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{2}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 4, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{3}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 4, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{3}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 5, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{3}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 5, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{3}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 6, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{4}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 6, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{4}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 7, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{4}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 7, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{4}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 8, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{5}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 8, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{5}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 9, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{5}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 9, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{5}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 10, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{6}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 10, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{6}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 11, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{6}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 11, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{6}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 12, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{7}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 12, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{7}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 13, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{7}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 13, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{7}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 14, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{8}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 14, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{8}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 15, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{8}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 15, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{8}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 16, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{9}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 16, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{9}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 17, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{9}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 17, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{9}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            // From here the RIC number has two digits; interpolating {10} gives RIC10A with no
            // padding, the same text the loop in Relation produces for i = 10.
            AddSetting(new BlockElementBitfield(this, 18, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{10}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 18, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{10}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 19, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{10}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 19, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{10}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 20, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{11}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 20, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{11}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 21, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{11}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 21, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{11}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 22, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{12}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 22, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{12}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 23, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{12}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 23, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{12}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 24, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{13}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 24, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{13}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 25, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{13}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 25, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{13}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 26, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{14}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 26, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{14}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 27, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{14}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 27, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{14}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 28, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{15}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 28, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{15}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 29, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{15}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 29, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{15}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 30, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{16}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 30, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{16}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 31, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{16}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 31, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{16}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 32, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{17}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 32, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{17}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            // A worked check of the rule: RIC17C is letter C with n = 17, so its offset is 2 × 16
            // + 1 = 33 with 4 as the third argument, exactly as written. Editing a single line
            // away from this pattern moves that path to another offset or position while its
            // neighbors stay put.
            AddSetting(new BlockElementBitfield(this, 33, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{17}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 33, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{17}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 34, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{18}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 34, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{18}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 35, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{18}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 35, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{18}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 36, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{19}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 36, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{19}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 37, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{19}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 37, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{19}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 38, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{20}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 38, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{20}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 39, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{20}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 39, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{20}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 40, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{21}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 40, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{21}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 41, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{21}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 41, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{21}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 42, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{22}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 42, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{22}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 43, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{22}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 43, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{22}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 44, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{23}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 44, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{23}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 45, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{23}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 45, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{23}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 46, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{24}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 46, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{24}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 47, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{24}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 47, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{24}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 48, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{25}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 48, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{25}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 49, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{25}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 49, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{25}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 50, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{26}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 50, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{26}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 51, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{26}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 51, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{26}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 52, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{27}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 52, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{27}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 53, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{27}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 53, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{27}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 54, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{28}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 54, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{28}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 55, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{28}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 55, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{28}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 56, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{29}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 56, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{29}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 57, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{29}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 57, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{29}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 58, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{30}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 58, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{30}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 59, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{30}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 59, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{30}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 60, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{31}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 60, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{31}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 61, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{31}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 61, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{31}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
            // RIC32 takes the last pair, offsets 62 and 63, which is where the 0 to 63 range ends.
            AddSetting(new BlockElementBitfield(this, 62, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{32}{"A"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 62, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{32}{"B"}", 15, new byte[] { 0, 7, 15, 15 }));
            AddSetting(new BlockElementBitfield(this, 63, 4, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{32}{"C"}", 15, new byte[] { 0, 7, 15, 15 }));
            // Last of the 128 registrations (32 RIC numbers × 4 letters). The Relation loop below
            // has to cover the same set of paths.
            AddSetting(new BlockElementBitfield(this, 63, 0, 4, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{32}{"D"}", 15, new byte[] { 0, 7, 15, 15 }));
        }

        /// <summary>
        /// Visits every registered path once. i runs from 1 to 32, and each pass builds the A, B, C
        /// and D paths with the same interpolation the constructor uses, giving 32 × 4 = 128 calls
        /// in the constructor's registration order. For i = 5 the calls are for RIC5A, RIC5B, RIC5C
        /// and RIC5D, the fields registered at offsets 8 and 9.
        /// </summary>
        protected override void Relation(Settings.Configuration configuration, Data.StorageBlockDefinition storageDefinition, Plausibility.Report report)
        {
            // The bound 32 must equal the highest RIC number in the constructor. A RIC number
            // registered above 32 would get no checks from this loop.
            for (int i = 1; i <= 32; i++)
            {
                // {i} formats the loop integer the way the constructor's literal {1} to {32} are
                // formatted, so the strings compare equal character for character.
                Relation(configuration, storageDefinition, report, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{i}{"A"}");
                Relation(configuration, storageDefinition, report, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{i}{"B"}");
                Relation(configuration, storageDefinition, report, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{i}{"C"}");
                Relation(configuration, storageDefinition, report, $"/Configuration/Settings/Feedback/Messaging/Mapping/RIC{i}{"D"}");
            }
        }

        /// <summary>
        /// Checks a single mapping path against three targets, using the same configuration and
        /// report for all three. All three calls go through one counting helper, so the helper sees
        /// every one of them.
        /// </summary>
        private void Relation(Settings.Configuration configuration, Data.StorageBlockDefinition storageDefinition, Plausibility.Report report, string pathOrigin)
        {
            // An empty string passed as the last argument to the GPRS host check and the SMS
            // number check. The connection check passes 255 in that position instead.
            var messageSet = string.Empty;
            // The report goes only to this helper and not directly to the IndexedReference calls.
            // using var ties the helper's lifetime to this method, so it is disposed on return,
            // after all three calls below have used it. It is created with 1 and 3, and 3 equals
            // the number of calls made through it.
            using var countHelper = BlockRelation.AtLeast(report, 1, 3);
            // The target literal has no $ prefix, so {0} stays in the string as a composite-format
            // placeholder for IndexedReference to fill, with pathOrigin, the mapping path under
            // check, passed beside it. Each call passes the Warning classification and the value
            // 15, the same 15 given to every bitfield in the constructor.
            BlockRelation.IndexedReference(configuration, countHelper, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, pathOrigin,
                "/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/Host", 15, messageSet);
            // Same call as the host check except for the target path, which is the SMS number
            // under the same Set{0}.
            BlockRelation.IndexedReference(configuration, countHelper, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, pathOrigin,
                "/Configuration/Settings/Feedback/Messaging/Set{0}/SMS/Number", 15, messageSet);
            // Differs from the two calls above only in its target, the primary connection under
            // Set{0}, and in its last argument, 255 in place of messageSet.
            BlockRelation.IndexedReference(configuration, countHelper, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, pathOrigin,
                "/Configuration/Settings/Feedback/Messaging/Set{0}/Connection/Primary", 15, 255);
        }
    }
}
