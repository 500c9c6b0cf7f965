/*
 * Describes one RIC set of the Pocsag configuration as a fixed byte layout and checks how that set
 * relates to other settings. The constructor registers every element with its position, width and
 * setting path; the paths keep a Set{0} placeholder that Path later fills with the set index.
 * Relation first uses RelativeIndex to find which set this block holds. While Address is active,
 * it checks the Network field and the four subaddress Melody fields against the network and melody
 * sets, and then checks that Endaddress is not below Address. All findings are added to the
 * caller's Report as warnings.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Pocsag RIC configuration block
    /// </summary>
    internal class Block1000_104F_V2 : Block
    {
        /// <summary>
        /// The fourth argument, 57, equals the end of the last element: SubaddressD/Name starts at
        /// offset 49 and spans 8 bytes, so 49 + 8 = 57. Adding, moving or resizing an element means
        /// checking this value again.
        /// </summary>
        public Block1000_104F_V2() : base(0x1000, 0x104F, 2, 57)
        {
            // Address and Endaddress are big-endian 4-byte values at offsets 00 and 04 and share
            // the same trailing value list, so Network starts at offset 08.
            AddSetting(new BlockElementUInt32(this, 00, ByteOrder.BigEndian, "/Configuration/Settings/Pocsag/RIC/Set{0}/Address", 0x00000000, 0x00000000, 0x00000000, 0x00000008, 0x001EA26F, 0x001EA278, 0x001F347F, 0x001F3488, 0x001FFFFF));
            AddSetting(new BlockElementUInt32(this, 04, ByteOrder.BigEndian, "/Configuration/Settings/Pocsag/RIC/Set{0}/Endaddress", 0x00000000, 0x00000000, 0x00000000, 0x00000008, 0x001EA26F, 0x001EA278, 0x001F347F, 0x001F3488, 0x001FFFFF));
            AddSetting(new BlockElementUInt8(this, 08, "/Configuration/Settings/Pocsag/RIC/Set{0}/Network", 0xFF, 0x00, 0x07, 0xFF, 0xFF));
            // Byte 09 holds two packed fields: Type at bit 0 with width 5 and Storage at bit 5
            // with width 3. Since 5 + 3 = 8 fills the byte, widening either field would overlap
            // the other.
            AddSetting(new BlockElementBitfield(this, 09, 00, 05, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Type", 0x00));
            AddSetting(new BlockElementBitfield(this, 09, 05, 03, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Storage", 0x00, 0x00, 0x02));
            // Byte 10 holds Melody in bits 0–3, followed by four single-bit flags at bits 4, 5, 6
            // and 7, so the byte is fully used.
            AddSetting(new BlockElementBitfield(this, 10, 00, 04, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Melody", 0x00));
            // string.Format passes "{0}" back in as its own argument, so the Set placeholder
            // survives for Path while {1} is filled. Here the result is
            // ".../Set{0}/SubaddressA/LoudOnChargerSet0".
            AddSetting(new BlockElementBitfield(this, 10, 04, 01, string.Format("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/LoudOnChargerSet{1}", "{0}", 0), 0x00));
            AddSetting(new BlockElementBitfield(this, 10, 05, 01, string.Format("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/LoudOnChargerSet{1}", "{0}", 1), 0x00));
            AddSetting(new BlockElementBitfield(this, 10, 06, 01, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Monitoring", 0x00));
            AddSetting(new BlockElementBitfield(this, 10, 07, 01, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Priority", 0x00));
            AddSetting(new BlockElementBitfield(this, 11, 00, 06, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Cryptokey", 0x00, 0x00, 0x20));
            AddSetting(new BlockElementUInt8(this, 12, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Fixtext", 0xFF, 0x00, 0x7F, 0xFF, 0xFF));
            // Name takes 8 bytes, offsets 13 to 20, so each subaddress group spans 12 bytes. The
            // groups start at 09 (A), 21 (B), 33 (C) and 45 (D).
            AddSetting(new BlockElementString(this, 13, 08, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Name", string.Empty));

            // Group B repeats group A's layout shifted by 12 bytes, and C and D shift by 12 more
            // each. A change to one group's layout has to be made in all four.
            AddSetting(new BlockElementBitfield(this, 21, 00, 05, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Type", 0x00));
            AddSetting(new BlockElementBitfield(this, 21, 05, 03, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Storage", 0x00, 0x00, 0x02));
            AddSetting(new BlockElementBitfield(this, 22, 00, 04, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Melody", 0x00));
            AddSetting(new BlockElementBitfield(this, 22, 04, 01, string.Format("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/LoudOnChargerSet{1}", "{0}", 0), 0x00));
            AddSetting(new BlockElementBitfield(this, 22, 05, 01, string.Format("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/LoudOnChargerSet{1}", "{0}", 1), 0x00));
            AddSetting(new BlockElementBitfield(this, 22, 06, 01, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Monitoring", 0x00));
            AddSetting(new BlockElementBitfield(this, 22, 07, 01, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Priority", 0x00));
            AddSetting(new BlockElementBitfield(this, 23, 00, 06, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Cryptokey", 0x00, 0x00, 0x20));
            AddSetting(new BlockElementUInt8(this, 24, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Fixtext", 0xFF, 0x00, 0x7F, 0xFF, 0xFF));
            AddSetting(new BlockElementString(this, 25, 08, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Name", string.Empty));

            AddSetting(new BlockElementBitfield(this, 33, 00, 05, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Type", 0x00));
            AddSetting(new BlockElementBitfield(this, 33, 05, 03, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Storage", 0x00, 0x00, 0x02));
            AddSetting(new BlockElementBitfield(this, 34, 00, 04, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Melody", 0x00));
            AddSetting(new BlockElementBitfield(this, 34, 04, 01, string.Format("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/LoudOnChargerSet{1}", "{0}", 0), 0x00));
            AddSetting(new BlockElementBitfield(this, 34, 05, 01, string.Format("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/LoudOnChargerSet{1}", "{0}", 1), 0x00));
            AddSetting(new BlockElementBitfield(this, 34, 06, 01, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Monitoring", 0x00));
            AddSetting(new BlockElementBitfield(this, 34, 07, 01, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Priority", 0x00));
            AddSetting(new BlockElementBitfield(this, 35, 00, 06, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Cryptokey", 0x00, 0x00, 0x20));
            AddSetting(new BlockElementUInt8(this, 36, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Fixtext", 0xFF, 0x00, 0x7F, 0xFF, 0xFF));
            AddSetting(new BlockElementString(this, 37, 08, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Name", string.Empty));

            AddSetting(new BlockElementBitfield(this, 45, 00, 05, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Type", 0x00));
            AddSetting(new BlockElementBitfield(this, 45, 05, 03, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Storage", 0x00, 0x00, 0x02));
            AddSetting(new BlockElementBitfield(this, 46, 00, 04, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Melody", 0x00));
            AddSetting(new BlockElementBitfield(this, 46, 04, 01, string.Format("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/LoudOnChargerSet{1}", "{0}", 0), 0x00));
            AddSetting(new BlockElementBitfield(this, 46, 05, 01, string.Format("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/LoudOnChargerSet{1}", "{0}", 1), 0x00));
            AddSetting(new BlockElementBitfield(this, 46, 06, 01, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Monitoring", 0x00));
            AddSetting(new BlockElementBitfield(this, 46, 07, 01, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Priority", 0x00));
            AddSetting(new BlockElementBitfield(this, 47, 00, 06, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Cryptokey", 0x00, 0x00, 0x20));
            AddSetting(new BlockElementUInt8(this, 48, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Fixtext", 0xFF, 0x00, 0x7F, 0xFF, 0xFF));
            AddSetting(new BlockElementString(this, 49, 08, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Name", string.Empty));
        }

        /// <summary>
        /// Base plausibility test
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // The set index from the storage definition is put into every Set{0} path below, so
            // each check reads only this block's set.
            int index = RelativeIndex(storageDefinition);
            byte? none = null;
            byte? network = 0x00;

            // The Network and Melody checks run only when ReferenceActive reports this set's
            // Address as active.
            if (BlockRelation.ReferenceActive(configuration, Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", index)))
            {
                // Network is checked as an index into the Radio Network sets through their Pll
                // setting, with 0xFF passed in as well; any finding is a warning.
                BlockRelation.IndexedReference(configuration, report, Classification.Warning,
                    Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Network", index), "/Configuration/Settings/Radio/Network/Set{0}/Pll", 0xFF, network, network, network, network, network, network);

                uint value;
                // Checking for no issue first means a value that can't be read is not reported as
                // undefined.
                if (configuration.GetUInt(Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Network", index), out value) == null
                    && value == 0xFF)
                {
                    // The issue is raised on the Network path with an empty text. 0xFF is also the
                    // first value given to Network in the constructor, so a Network byte still
                    // holding it is reported here.
                    report.Add(new UndefinedRelation(Classification.Warning, Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Network", index), string.Empty));
                }

                byte? melodySequence = 0x00;

                // Each of the four subaddress Melody fields gets the same reference check against
                // Melody Set{n}/Sequence, so an invalid melody is reported once for each
                // subaddress that uses it.
                BlockRelation.IndexedReference(configuration, report, Classification.Warning,
                    Path("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Melody", index), "/Configuration/Settings/Melody/Set{0}/Sequence", null, none, none, melodySequence);
                BlockRelation.IndexedReference(configuration, report, Classification.Warning,
                    Path("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Melody", index), "/Configuration/Settings/Melody/Set{0}/Sequence", null, none, none, melodySequence);
                BlockRelation.IndexedReference(configuration, report, Classification.Warning,
                    Path("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Melody", index), "/Configuration/Settings/Melody/Set{0}/Sequence", null, none, none, melodySequence);
                BlockRelation.IndexedReference(configuration, report, Classification.Warning,
                    Path("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Melody", index), "/Configuration/Settings/Melody/Set{0}/Sequence", null, none, none, melodySequence);
            }

            // The order check sits outside the Address guard, so it runs whether or not Address is
            // active.
            uint address;
            uint endAddress;

            configuration.GetUInt32(Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", index), out address);
            configuration.GetUInt32(Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Endaddress", index), out endAddress);
            // The comparison is strict, so equal addresses pass. For example, Address 0x000200
            // with Endaddress 0x000100 reports an OutOfRangeIssue on Endaddress, with Address as
            // the single bound and 0x000100 as the value found.
            if (endAddress < address)
            {
                report.Add(new OutOfRangeIssue(Classification.Warning, Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Endaddress", index), new[] { address }, endAddress));
            }
        }
    }
}
