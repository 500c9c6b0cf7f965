/*
 * Describes one configuration block as a fixed byte layout and links its flags to other settings.
 * The constructor passes 0x1200, 1 and 0x25 to the base Block. It then registers a 21-byte name
 * string at offset 0, 128 one-bit flags packed into bytes 21 to 36 (four per RIC number 1 to 32,
 * lettered A to D) and a name-length capability of 21. The Relation override walks the same 32 RIC
 * numbers and passes each of the four flags to BlockRelation.DirectReference, together with the
 * POCSAG RIC set address path built for that number and the Warning classification. The flag paths
 * built in the constructor and those rebuilt in the Relation loop have to produce identical
 * strings.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	// Blockindex: "<P1200>"
	internal class Block1200_V1 : Block
	{
		#region Constructors
		// Constructor, calls default constructor providing size, index and version.
		public Block1200_V1() :
			base(0x1200, 1, 0x25)
		{
			// add settings to this block
			AddSetting(new BlockElementString(this, 0, 21, "/Configuration/Settings/Profile/Extended/Name", "Extended"));
			// The flags start right after the 21-byte name, so offset 21 is the first byte after
			// it. Each byte carries two RIC numbers. The odd number takes the third-argument
			// values 7, 6, 5, 4 for A to D, and the even number takes 3, 2, 1, 0. In general RIC n
			// sits at byte 21 + (n - 1) / 2 with value 7 - 4 * ((n - 1) % 2) - k, where k is 0 for
			// A through 3 for D. Example: RIC 5 C gives byte 21 + 2 = 23 and value 7 - 0 - 2 = 5,
			// as registered below. The interpolation {1}{"A"} yields a path ending in RIC1A.
			AddSetting(new BlockElementBitfield(this, 21, 0x07, 1, $"/Configuration/Settings/Profile/Extended/RIC{1}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 21, 0x06, 1, $"/Configuration/Settings/Profile/Extended/RIC{1}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 21, 0x05, 1, $"/Configuration/Settings/Profile/Extended/RIC{1}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 21, 0x04, 1, $"/Configuration/Settings/Profile/Extended/RIC{1}{"D"}", 0x00));
			// RIC 2 shares byte 21 with RIC 1 and takes the lower values 3 to 0 for A to D.
			// Editing one entry of a shared byte without checking its partner can leave two paths
			// on the same byte and value.
			AddSetting(new BlockElementBitfield(this, 21, 0x03, 1, $"/Configuration/Settings/Profile/Extended/RIC{2}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 21, 0x02, 1, $"/Configuration/Settings/Profile/Extended/RIC{2}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 21, 0x01, 1, $"/Configuration/Settings/Profile/Extended/RIC{2}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 21, 0x00, 1, $"/Configuration/Settings/Profile/Extended/RIC{2}{"D"}", 0x00));
			// Byte 22 starts the next pair, RIC 3 and 4, in the same two-per-byte pattern; each
			// following pair moves one byte up.
			AddSetting(new BlockElementBitfield(this, 22, 0x07, 1, $"/Configuration/Settings/Profile/Extended/RIC{3}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 22, 0x06, 1, $"/Configuration/Settings/Profile/Extended/RIC{3}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 22, 0x05, 1, $"/Configuration/Settings/Profile/Extended/RIC{3}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 22, 0x04, 1, $"/Configuration/Settings/Profile/Extended/RIC{3}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 22, 0x03, 1, $"/Configuration/Settings/Profile/Extended/RIC{4}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 22, 0x02, 1, $"/Configuration/Settings/Profile/Extended/RIC{4}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 22, 0x01, 1, $"/Configuration/Settings/Profile/Extended/RIC{4}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 22, 0x00, 1, $"/Configuration/Settings/Profile/Extended/RIC{4}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 23, 0x07, 1, $"/Configuration/Settings/Profile/Extended/RIC{5}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 23, 0x06, 1, $"/Configuration/Settings/Profile/Extended/RIC{5}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 23, 0x05, 1, $"/Configuration/Settings/Profile/Extended/RIC{5}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 23, 0x04, 1, $"/Configuration/Settings/Profile/Extended/RIC{5}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 23, 0x03, 1, $"/Configuration/Settings/Profile/Extended/RIC{6}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 23, 0x02, 1, $"/Configuration/Settings/Profile/Extended/RIC{6}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 23, 0x01, 1, $"/Configuration/Settings/Profile/Extended/RIC{6}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 23, 0x00, 1, $"/Configuration/Settings/Profile/Extended/RIC{6}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 24, 0x07, 1, $"/Configuration/Settings/Profile/Extended/RIC{7}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 24, 0x06, 1, $"/Configuration/Settings/Profile/Extended/RIC{7}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 24, 0x05, 1, $"/Configuration/Settings/Profile/Extended/RIC{7}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 24, 0x04, 1, $"/Configuration/Settings/Profile/Extended/RIC{7}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 24, 0x03, 1, $"/Configuration/Settings/Profile/Extended/RIC{8}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 24, 0x02, 1, $"/Configuration/Settings/Profile/Extended/RIC{8}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 24, 0x01, 1, $"/Configuration/Settings/Profile/Extended/RIC{8}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 24, 0x00, 1, $"/Configuration/Settings/Profile/Extended/RIC{8}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 25, 0x07, 1, $"/Configuration/Settings/Profile/Extended/RIC{9}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 25, 0x06, 1, $"/Configuration/Settings/Profile/Extended/RIC{9}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 25, 0x05, 1, $"/Configuration/Settings/Profile/Extended/RIC{9}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 25, 0x04, 1, $"/Configuration/Settings/Profile/Extended/RIC{9}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 25, 0x03, 1, $"/Configuration/Settings/Profile/Extended/RIC{10}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 25, 0x02, 1, $"/Configuration/Settings/Profile/Extended/RIC{10}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 25, 0x01, 1, $"/Configuration/Settings/Profile/Extended/RIC{10}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 25, 0x00, 1, $"/Configuration/Settings/Profile/Extended/RIC{10}{"D"}", 0x00));
			// RIC 11: (11 - 1) / 2 = 5, so byte 26, and as an odd number it takes values 7 to 4.
			AddSetting(new BlockElementBitfield(this, 26, 0x07, 1, $"/Configuration/Settings/Profile/Extended/RIC{11}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 26, 0x06, 1, $"/Configuration/Settings/Profile/Extended/RIC{11}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 26, 0x05, 1, $"/Configuration/Settings/Profile/Extended/RIC{11}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 26, 0x04, 1, $"/Configuration/Settings/Profile/Extended/RIC{11}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 26, 0x03, 1, $"/Configuration/Settings/Profile/Extended/RIC{12}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 26, 0x02, 1, $"/Configuration/Settings/Profile/Extended/RIC{12}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 26, 0x01, 1, $"/Configuration/Settings/Profile/Extended/RIC{12}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 26, 0x00, 1, $"/Configuration/Settings/Profile/Extended/RIC{12}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 27, 0x07, 1, $"/Configuration/Settings/Profile/Extended/RIC{13}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 27, 0x06, 1, $"/Configuration/Settings/Profile/Extended/RIC{13}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 27, 0x05, 1, $"/Configuration/Settings/Profile/Extended/RIC{13}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 27, 0x04, 1, $"/Configuration/Settings/Profile/Extended/RIC{13}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 27, 0x03, 1, $"/Configuration/Settings/Profile/Extended/RIC{14}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 27, 0x02, 1, $"/Configuration/Settings/Profile/Extended/RIC{14}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 27, 0x01, 1, $"/Configuration/Settings/Profile/Extended/RIC{14}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 27, 0x00, 1, $"/Configuration/Settings/Profile/Extended/RIC{14}{"D"}", 0x00));
			// RIC 15 lands at byte 21 + 14 / 2 = 28, upper values, matching the formula given for
			// the first flag.
			AddSetting(new BlockElementBitfield(this, 28, 0x07, 1, $"/Configuration/Settings/Profile/Extended/RIC{15}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 28, 0x06, 1, $"/Configuration/Settings/Profile/Extended/RIC{15}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 28, 0x05, 1, $"/Configuration/Settings/Profile/Extended/RIC{15}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 28, 0x04, 1, $"/Configuration/Settings/Profile/Extended/RIC{15}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 28, 0x03, 1, $"/Configuration/Settings/Profile/Extended/RIC{16}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 28, 0x02, 1, $"/Configuration/Settings/Profile/Extended/RIC{16}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 28, 0x01, 1, $"/Configuration/Settings/Profile/Extended/RIC{16}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 28, 0x00, 1, $"/Configuration/Settings/Profile/Extended/RIC{16}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 29, 0x07, 1, $"/Configuration/Settings/Profile/Extended/RIC{17}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 29, 0x06, 1, $"/Configuration/Settings/Profile/Extended/RIC{17}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 29, 0x05, 1, $"/Configuration/Settings/Profile/Extended/RIC{17}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 29, 0x04, 1, $"/Configuration/Settings/Profile/Extended/RIC{17}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 29, 0x03, 1, $"/Configuration/Settings/Profile/Extended/RIC{18}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 29, 0x02, 1, $"/Configuration/Settings/Profile/Extended/RIC{18}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 29, 0x01, 1, $"/Configuration/Settings/Profile/Extended/RIC{18}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 29, 0x00, 1, $"/Configuration/Settings/Profile/Extended/RIC{18}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 30, 0x07, 1, $"/Configuration/Settings/Profile/Extended/RIC{19}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 30, 0x06, 1, $"/Configuration/Settings/Profile/Extended/RIC{19}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 30, 0x05, 1, $"/Configuration/Settings/Profile/Extended/RIC{19}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 30, 0x04, 1, $"/Configuration/Settings/Profile/Extended/RIC{19}{"D"}", 0x00));
			// RIC 20 is even, so it shares byte 30 with RIC 19 and takes values 3 to 0: for A, 7 -
			// 4 * 1 - 0 = 3.
			AddSetting(new BlockElementBitfield(this, 30, 0x03, 1, $"/Configuration/Settings/Profile/Extended/RIC{20}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 30, 0x02, 1, $"/Configuration/Settings/Profile/Extended/RIC{20}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 30, 0x01, 1, $"/Configuration/Settings/Profile/Extended/RIC{20}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 30, 0x00, 1, $"/Configuration/Settings/Profile/Extended/RIC{20}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 31, 0x07, 1, $"/Configuration/Settings/Profile/Extended/RIC{21}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 31, 0x06, 1, $"/Configuration/Settings/Profile/Extended/RIC{21}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 31, 0x05, 1, $"/Configuration/Settings/Profile/Extended/RIC{21}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 31, 0x04, 1, $"/Configuration/Settings/Profile/Extended/RIC{21}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 31, 0x03, 1, $"/Configuration/Settings/Profile/Extended/RIC{22}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 31, 0x02, 1, $"/Configuration/Settings/Profile/Extended/RIC{22}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 31, 0x01, 1, $"/Configuration/Settings/Profile/Extended/RIC{22}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 31, 0x00, 1, $"/Configuration/Settings/Profile/Extended/RIC{22}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 32, 0x07, 1, $"/Configuration/Settings/Profile/Extended/RIC{23}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 32, 0x06, 1, $"/Configuration/Settings/Profile/Extended/RIC{23}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 32, 0x05, 1, $"/Configuration/Settings/Profile/Extended/RIC{23}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 32, 0x04, 1, $"/Configuration/Settings/Profile/Extended/RIC{23}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 32, 0x03, 1, $"/Configuration/Settings/Profile/Extended/RIC{24}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 32, 0x02, 1, $"/Configuration/Settings/Profile/Extended/RIC{24}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 32, 0x01, 1, $"/Configuration/Settings/Profile/Extended/RIC{24}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 32, 0x00, 1, $"/Configuration/Settings/Profile/Extended/RIC{24}{"D"}", 0x00));
			// Byte 33 begins RIC 25 and 26, since (25 - 1) / 2 = 12 and 21 + 12 = 33.
			AddSetting(new BlockElementBitfield(this, 33, 0x07, 1, $"/Configuration/Settings/Profile/Extended/RIC{25}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 33, 0x06, 1, $"/Configuration/Settings/Profile/Extended/RIC{25}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 33, 0x05, 1, $"/Configuration/Settings/Profile/Extended/RIC{25}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 33, 0x04, 1, $"/Configuration/Settings/Profile/Extended/RIC{25}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 33, 0x03, 1, $"/Configuration/Settings/Profile/Extended/RIC{26}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 33, 0x02, 1, $"/Configuration/Settings/Profile/Extended/RIC{26}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 33, 0x01, 1, $"/Configuration/Settings/Profile/Extended/RIC{26}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 33, 0x00, 1, $"/Configuration/Settings/Profile/Extended/RIC{26}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 34, 0x07, 1, $"/Configuration/Settings/Profile/Extended/RIC{27}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 34, 0x06, 1, $"/Configuration/Settings/Profile/Extended/RIC{27}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 34, 0x05, 1, $"/Configuration/Settings/Profile/Extended/RIC{27}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 34, 0x04, 1, $"/Configuration/Settings/Profile/Extended/RIC{27}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 34, 0x03, 1, $"/Configuration/Settings/Profile/Extended/RIC{28}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 34, 0x02, 1, $"/Configuration/Settings/Profile/Extended/RIC{28}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 34, 0x01, 1, $"/Configuration/Settings/Profile/Extended/RIC{28}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 34, 0x00, 1, $"/Configuration/Settings/Profile/Extended/RIC{28}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 35, 0x07, 1, $"/Configuration/Settings/Profile/Extended/RIC{29}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 35, 0x06, 1, $"/Configuration/Settings/Profile/Extended/RIC{29}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 35, 0x05, 1, $"/Configuration/Settings/Profile/Extended/RIC{29}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 35, 0x04, 1, $"/Configuration/Settings/Profile/Extended/RIC{29}{"D"}", 0x00));
			// RIC 30 takes the lower values of byte 35, after RIC 29 has taken the upper ones.
			AddSetting(new BlockElementBitfield(this, 35, 0x03, 1, $"/Configuration/Settings/Profile/Extended/RIC{30}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 35, 0x02, 1, $"/Configuration/Settings/Profile/Extended/RIC{30}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 35, 0x01, 1, $"/Configuration/Settings/Profile/Extended/RIC{30}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 35, 0x00, 1, $"/Configuration/Settings/Profile/Extended/RIC{30}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 36, 0x07, 1, $"/Configuration/Settings/Profile/Extended/RIC{31}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 36, 0x06, 1, $"/Configuration/Settings/Profile/Extended/RIC{31}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 36, 0x05, 1, $"/Configuration/Settings/Profile/Extended/RIC{31}{"C"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 36, 0x04, 1, $"/Configuration/Settings/Profile/Extended/RIC{31}{"D"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 36, 0x03, 1, $"/Configuration/Settings/Profile/Extended/RIC{32}{"A"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 36, 0x02, 1, $"/Configuration/Settings/Profile/Extended/RIC{32}{"B"}", 0x00));
			AddSetting(new BlockElementBitfield(this, 36, 0x01, 1, $"/Configuration/Settings/Profile/Extended/RIC{32}{"C"}", 0x00));
			// RIC 32 D is the last flag: byte 21 + 31 / 2 = 36 with value 7 - 4 - 3 = 0. Bytes 0
			// through 36 make 37 bytes, the same number as the base argument 0x25, so placing
			// further flags above byte 36 would exceed that value.
			AddSetting(new BlockElementBitfield(this, 36, 0x00, 1, $"/Configuration/Settings/Profile/Extended/RIC{32}{"D"}", 0x00));
			// Publishes 21 under the name-length capability path. This is the same number given as
			// the length of the name string at offset 0, so the two values have to change
			// together.
			AddCapability("/Configuration/Capabilities/Profile/Extended/Name/Length", 21);
		}
		#endregion
		#region BlockRelations
		/// <summary>
		/// Builds relations between this block's flags and the POCSAG RIC address settings of the
		/// given configuration, passing report to every call so the results use the Warning
		/// classification. It depends on the key strings registered in the constructor, so any
		/// renamed flag path must be renamed in both places, character for character.
		/// </summary>
		protected override void Relation(Settings.Configuration configuration, Data.StorageBlockDefinition storageDefinition, Plausibility.Report report)
		{
			// relation for all address 
			for (int rows = 0x01; rows < 0x21; rows++)
			{
				// rows runs from 0x01 to 0x20, that is 1 to 32, because 0x21 is exclusive; this
				// matches the RIC numbers registered above. The flag path uses rows directly,
				// while Path receives rows - 0x01, so RIC1A is paired with the value 0 and RIC32A
				// with 31. Each call passes Warning as the classification and 0, 0 as its last two
				// arguments.
				BlockRelation.DirectReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, $"/Configuration/Settings/Profile/Extended/RIC{rows}{"A"}", Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", rows - 0x01), 0, 0);
				// The B flag of the same RIC number gets the same address path and index as A, so
				// all four flags of one number are tied to a single address entry.
				BlockRelation.DirectReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, $"/Configuration/Settings/Profile/Extended/RIC{rows}{"B"}", Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", rows - 0x01), 0, 0);
				// Only the flag letter changes between these four calls; the target path and the
				// index stay the same within one iteration.
				BlockRelation.DirectReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, $"/Configuration/Settings/Profile/Extended/RIC{rows}{"C"}", Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", rows - 0x01), 0, 0);
				// D completes the four flags for this number. Over the 32 iterations this gives
				// 128 DirectReference calls, one for each bitfield registered in the constructor.
				BlockRelation.DirectReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Warning, $"/Configuration/Settings/Profile/Extended/RIC{rows}{"D"}", Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", rows - 0x01), 0, 0);
			}
		}
		#endregion
	}
}
