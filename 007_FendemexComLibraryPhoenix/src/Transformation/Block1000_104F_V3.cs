/*
 * Describes one RIC set of the Pocsag configuration as a fixed byte layout and checks how it
 * relates to other settings. The constructor registers each element with its position, width and a
 * path holding a Set{0} placeholder, which Path later fills with the set index. Relation uses
 * RelativeIndex to find this block's set. Only while Address is active does it check Network
 * against the radio network sets and the four subaddress Melody fields against the melody sets,
 * adding any findings to the Report as warnings.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Pocsag RIC configuration block
    /// </summary>
    internal class Block1000_104F_V3 : Block
    {
        /// <summary>
        /// The fourth argument, 53, equals the end of the last element: SubaddressD/Name starts at
        /// offset 45 and spans 8 bytes, so 45 + 8 = 53. Any change to the layout needs this value
        /// checked again.
        /// </summary>
        public Block1000_104F_V3() : base(0x1000, 0x104F, 3, 53)
        {
            // Address is a big-endian 4-byte value at offset 00, so Network follows directly at
            // offset 04.
            AddSetting(new BlockElementUInt32(this,	00, ByteOrder.BigEndian,"/Configuration/Settings/Pocsag/RIC/Set{0}/Address",	0x000000,	0x000000,	0x000000,	0x000008,	0x1EA26F,	0x1EA278,	0x1F347F,   0x1F3488,   0x1FFFFF));
            AddSetting(new BlockElementUInt8(this,    	04, "/Configuration/Settings/Pocsag/RIC/Set{0}/Network", 0xFF, 0x00, 0x07, 0xFF, 0xFF));
            // Byte 05 packs Type (bit 0, width 5) with Storage (bit 5, width 3). The two widths
            // add up to exactly 8 bits, so neither can grow without overlapping the other.
            AddSetting(new BlockElementBitfield(this,	05, 00, 05,	"/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Type", 	0x00));
            AddSetting(new BlockElementBitfield(this,	05, 05, 03,	"/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Storage", 	0x00, 0x00, 0x02));
            AddSetting(new BlockElementBitfield(this,	06, 00, 04,	"/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Melody",   	0x00));
            // The "{0}" argument writes the Set placeholder back into the string for Path to fill
            // later, while {1} becomes the charger-set number, giving
            // ".../Set{0}/SubaddressA/LoudOnChargerSet0".
            AddSetting(new BlockElementBitfield(this,	06, 04, 01,	string.Format("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/LoudOnChargerSet{1}", "{0}", 0), 	0x00));
            AddSetting(new BlockElementBitfield(this,	06, 05, 01,	string.Format("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/LoudOnChargerSet{1}", "{0}", 1), 	0x00));
            AddSetting(new BlockElementBitfield(this,	06, 06, 01,	"/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Monitoring",   0x00));
            AddSetting(new BlockElementBitfield(this,	06, 07, 01,	"/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Priority", 	0x00));
            AddSetting(new BlockElementBitfield(this,	07, 00, 06,	"/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Cryptokey",	0x00, 0x00, 0x20));
            AddSetting(new BlockElementUInt8(this,    	08, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Fixtext", 0xFF, 0x00, 0x7F, 0xFF, 0xFF));
            // Name covers offsets 09 to 16, so each subaddress group spans 12 bytes. The groups
            // start at 05 (A), 17 (B), 29 (C) and 41 (D).
            AddSetting(new BlockElementString(this,	09, 08,	"/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Name",	string.Empty));

            // Group B copies group A's layout 12 bytes further on, and C and D follow at the same
            // step. Layout edits must be kept in step across all four groups.
            AddSetting(new BlockElementBitfield(this, 17, 00, 05, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Type", 0x00));
            AddSetting(new BlockElementBitfield(this, 17, 05, 03, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Storage", 0x00, 0x00, 0x02));
            AddSetting(new BlockElementBitfield(this, 18, 00, 04, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Melody", 0x00));
            AddSetting(new BlockElementBitfield(this, 18, 04, 01, string.Format("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/LoudOnChargerSet{1}", "{0}", 0), 0x00));
            AddSetting(new BlockElementBitfield(this, 18, 05, 01, string.Format("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/LoudOnChargerSet{1}", "{0}", 1), 0x00));
            AddSetting(new BlockElementBitfield(this, 18, 06, 01, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Monitoring", 0x00));
            AddSetting(new BlockElementBitfield(this, 18, 07, 01, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Priority", 0x00));
            AddSetting(new BlockElementBitfield(this, 19, 00, 06, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Cryptokey", 0x00, 0x00, 0x20));
            AddSetting(new BlockElementUInt8(this,    20, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Fixtext", 0xFF, 0x00, 0x7F, 0xFF, 0xFF));
            AddSetting(new BlockElementString(this,   21, 08, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Name", string.Empty));

            AddSetting(new BlockElementBitfield(this, 29, 00, 05, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Type", 0x00));
            AddSetting(new BlockElementBitfield(this, 29, 05, 03, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Storage", 0x00, 0x00, 0x02));
            AddSetting(new BlockElementBitfield(this, 30, 00, 04, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Melody", 0x00));
            AddSetting(new BlockElementBitfield(this, 30, 04, 01, string.Format("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/LoudOnChargerSet{1}", "{0}", 0), 0x00));
            AddSetting(new BlockElementBitfield(this, 30, 05, 01, string.Format("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/LoudOnChargerSet{1}", "{0}", 1), 0x00));
            AddSetting(new BlockElementBitfield(this, 30, 06, 01, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Monitoring", 0x00));
            AddSetting(new BlockElementBitfield(this, 30, 07, 01, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Priority", 0x00));
            AddSetting(new BlockElementBitfield(this, 31, 00, 06, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Cryptokey", 0x00, 0x00, 0x20));
            AddSetting(new BlockElementUInt8(this,    32, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Fixtext", 0xFF, 0x00, 0x7F, 0xFF, 0xFF));
            AddSetting(new BlockElementString(this,   33, 08, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Name", string.Empty));

            AddSetting(new BlockElementBitfield(this, 41, 00, 05, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Type", 0x00));
            AddSetting(new BlockElementBitfield(this, 41, 05, 03, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Storage", 0x00, 0x00, 0x02));
            AddSetting(new BlockElementBitfield(this, 42, 00, 04, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Melody", 0x00));
            AddSetting(new BlockElementBitfield(this, 42, 04, 01, string.Format("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/LoudOnChargerSet{1}", "{0}", 0), 0x00));
            AddSetting(new BlockElementBitfield(this, 42, 05, 01, string.Format("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/LoudOnChargerSet{1}", "{0}", 1), 0x00));
            AddSetting(new BlockElementBitfield(this, 42, 06, 01, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Monitoring", 0x00));
            AddSetting(new BlockElementBitfield(this, 42, 07, 01, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Priority", 0x00));
            AddSetting(new BlockElementBitfield(this, 43, 00, 06, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Cryptokey", 0x00, 0x00, 0x20));
            AddSetting(new BlockElementUInt8(this,    44, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Fixtext", 0xFF, 0x00, 0x7F, 0xFF, 0xFF));
            AddSetting(new BlockElementString(this,   45, 08, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Name", string.Empty));
        }

        /// <summary>
        /// Base plausibility test
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // The set index taken from the storage definition fills every Set{0} path, so the
            // checks read only this block's set.
            int index = RelativeIndex(storageDefinition);
            byte? none = null;
            byte? network = 0x00;

            // Everything in Relation sits under this guard, so a set whose Address is not active
            // produces no findings at all.
            if (BlockRelation.ReferenceActive(configuration, Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", index)))
            {
                // Network is validated as an index into the Radio Network sets through their Pll
                // setting, with 0xFF passed along. Any finding is a warning.
                BlockRelation.IndexedReference(configuration, report, Classification.Warning,
                    Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Network", index), "/Configuration/Settings/Radio/Network/Set{0}/Pll", 0xFF, network, network, network, network, network, network);

                uint value;
                // The value is compared only when GetUInt returns null, so a Network value that
                // cannot be read is not also reported as undefined.
                if (configuration.GetUInt(Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Network", index), out value) == null
                    && value == 0xFF)
                {
                    // 0xFF is also the first value listed for Network in the constructor. A
                    // Network byte still holding it gets an UndefinedRelation warning with an
                    // empty text.
                    report.Add(new UndefinedRelation(Classification.Warning, Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Network", index), string.Empty));
                }

                byte? melodySequence = 0x00;

                // Each of the four subaddress Melody fields gets the same reference check against
                // Melody Set{n}/Sequence, so one invalid melody can produce up to four warnings.
                BlockRelation.IndexedReference(configuration, report, Classification.Warning,
                    Path("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Melody", index), "/Configuration/Settings/Melody/Set{0}/Sequence", null, none, none, melodySequence);
                BlockRelation.IndexedReference(configuration, report, Classification.Warning,
                    Path("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Melody", index), "/Configuration/Settings/Melody/Set{0}/Sequence", null, none, none, melodySequence);
                BlockRelation.IndexedReference(configuration, report, Classification.Warning,
                    Path("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Melody", index), "/Configuration/Settings/Melody/Set{0}/Sequence", null, none, none, melodySequence);
                BlockRelation.IndexedReference(configuration, report, Classification.Warning,
                    Path("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Melody", index), "/Configuration/Settings/Melody/Set{0}/Sequence", null, none, none, melodySequence);
            }
        }
    }
}
