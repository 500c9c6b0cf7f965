using System;
using System.Collections.Generic;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    class Block1100_1108_V2 : Block
    {

        /// <summary>
        /// Covers storage blocks 0x1100..0x1108, one per profile set, each 39 bytes: name 0..20,
        /// RIC bits 21..36, networks 37..38.
        /// </summary>
        public Block1100_1108_V2()
            : base(0x1100, 0x1108, 2, 39)
        {
            // 21 Byte = Name/Alias/Friendly Name
            AddSetting(new BlockElementString(this, 0, 21, string.Format("/Configuration/Settings/Profile/Set{0}/Name", "{0}"), string.Empty));

            // All 32 RICs must be registered so the bitfield bytes fill the gap between the name
            // and the network bytes at 37 and 38.
            for (int ricIndex = 0; ricIndex < Block1100_1108_V2.TotalRicCount; ricIndex++)
            {
                // 16 Byte = 4 Bit (A..D) per RIC, two RICs per byte
                this.InitializeRIC(ricIndex);
            }

            // 2 Byte = Available Networks A and B
            this.InitializeNetwork(37, 38);

            // Capabilities
            AddCapability("/Configuration/Capabilities/Profile/Set/Name/Length", Block1100_1108_V2.MaximumNameLength);
        }

        #region --- Methods ---

        private void InitializeRIC(int ric)
        {
            // Bytes 21..36 hold the sub-address bits, right after the 21-byte name; two RICs share
            // each byte.
            int offset = 21 + (ric / 2);
            // Even RICs take the high nibble, odd ones the low: RIC 1 (index 0) uses bits 7..4 of
            // byte 21, RIC 2 uses bits 3..0, RIC 32 (index 31) uses bits 3..0 of byte 36.
            int firstBit = (ric % 2 == 0) ? 7 : 3;

            // Sub-addresses A..D occupy four consecutive bits counting down from firstBit, so A is
            // always the highest bit of the nibble.
            AddSetting(new BlockElementBitfield(this, offset, firstBit, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", (ric + 1), "A"), 0));
            AddSetting(new BlockElementBitfield(this, offset, firstBit - 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", (ric + 1), "B"), 0));
            AddSetting(new BlockElementBitfield(this, offset, firstBit - 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", (ric + 1), "C"), 0));
            AddSetting(new BlockElementBitfield(this, offset, firstBit - 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", "{0}", (ric + 1), "D"), 0));
        }

        private void InitializeNetwork(int networkA, int networkB)
        {
            // Both networks default to 0xFF; NetworkB uses 0xFF to mean unused in the equality
            // check below.
            AddSetting(new BlockElementUInt8(this, networkA, string.Format("/Configuration/Settings/Profile/Set{0}/NetworkA", "{0}"), 0xFF, new byte[] { 0, 7, 0xFF, 0xFF }));
            AddSetting(new BlockElementUInt8(this, networkB, string.Format("/Configuration/Settings/Profile/Set{0}/NetworkB", "{0}"), 0xFF, new byte[] { 0, 7, 0xFF, 0xFF }));
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            int offset = this.RelativeIndex(storageDefinition);
            // Shared by both network checks below and passed unchanged to each.
            byte?[] exceptionValue = { 0, 0, 0, 0, 0, 0 };

            // An inactive profile is not validated at all, so a disabled set can hold any RIC or
            // network values without warnings.
            if (!BlockRelation.ReferenceActive(configuration, Configuration.BuildPath("/Configuration/Settings/Profile/Set{0}/Available", offset)))
            {
                // IF Available is NULL OR \/= '1' THEN no validation is necessary
                return;
            }

            // Paths here are 1-based (RIC1..RIC32) while the referenced POCSAG address sets are
            // 0-based, hence index - 1.
            for (int index = 1; index <= Block1100_1108_V2.TotalRicCount; index++)
            {
                // PATH to be checked AND PATH for referencing | QUERY whether PATH is in VALID Range
                BlockRelation.DirectReference(configuration, report, Classification.Warning, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", offset, index, "A"), Block.Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", index - 1), 0, 0);
                BlockRelation.DirectReference(configuration, report, Classification.Warning, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", offset, index, "B"), Block.Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", index - 1), 0, 0);
                BlockRelation.DirectReference(configuration, report, Classification.Warning, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", offset, index, "C"), Block.Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", index - 1), 0, 0);
                BlockRelation.DirectReference(configuration, report, Classification.Warning, string.Format("/Configuration/Settings/Profile/Set{0}/RIC{1}{2}", offset, index, "D"), Block.Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", index - 1), 0, 0);
            }

            // PATH to be checked (USING an INDEX) AND List OF PATHS for referencing | QUERY whether PATH is in VALID Range
            BlockRelation.IndexedReference(configuration, report, Classification.Warning, Block.Path("/Configuration/Settings/Profile/Set{0}/NetworkA", offset), "/Configuration/Settings/Radio/Network/Set{0}/Pll", null, exceptionValue);

            // Without the MultiChannel feature, NetworkB is neither range-checked nor compared
            // with NetworkA.
            if (!BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/System/Features/MultiChannel"))
            {
                // IF the MultiChannel feature is not active THEN NetworkB needs no validation
                return;
            }

            // PATH to be checked (USING an INDEX) AND List OF PATHS for referencing | QUERY whether PATH is in VALID Range
            BlockRelation.IndexedReference(configuration, report, Classification.Warning, Block.Path("/Configuration/Settings/Profile/Set{0}/NetworkB", offset), "/Configuration/Settings/Radio/Network/Set{0}/Pll", 0xFF, exceptionValue);

            // GetInt returning null means the read succeeded; only then are the values compared.
            int networkA, networkB;

            // Get POCSAG Network A from configuration
            bool statusA = configuration.GetInt(Block.Path("/Configuration/Settings/Profile/Set{0}/NetworkA", offset), out networkA) == null;

            // Get POCSAG Network B from configuration
            bool statusB = configuration.GetInt(Block.Path("/Configuration/Settings/Profile/Set{0}/NetworkB", offset), out networkB) == null;

            // IF all is valid
            // THEN check whether both are not equal unless NetworkB is unused (0xFF)
            if (statusA && statusB && networkB != 0xFF && networkA == networkB)
            {
                // The warning is attached to NetworkB, since NetworkA is the one that must always
                // be set.
                report.Add(new InvalidRelation(Classification.Warning, Block.Path("/Configuration/Settings/Profile/Set{0}/NetworkB", offset), string.Empty));
            }
        }

        #endregion

        #region --- Constants ---

        /// <summary>
        /// Must match the 21 bytes reserved for the name at offset 0.
        /// </summary>
        public const int MaximumNameLength = 21;
        private const int TotalRicCount = 32;

        #endregion
    }
}
