/*
 * Defines version 0 of block 0x9201, a two-byte layout holding one selected connection index and
 * one selected payload index for the SOS button. It also defines a plausibility pass that resolves
 * those indices against the feedback sets. Relation reads the SOS enable flag from the
 * configuration, since no element added here stores it, and does nothing when the flag is clear.
 * When enabled, the connection index is looked up in both the GPRS host and the SMS number lists
 * through a shared counting helper, and the payload index is looked up in the payload data list
 * with warnings.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block9201_V0
        : Block
    {
        /// <summary>
        /// The trailing 2 matches the span of the two one-byte elements at offsets 0 and 1.
        /// </summary>
        public Block9201_V0()
            : base(0x9201, 0, 2)
        {
            // The connection index defaults to 0 and allows only 0 to 7, with no extra unset
            // value.
            AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/Guard/SOSButton/Connection/Selected", 0, 0x00, 0x07));
            // The payload index defaults to 0xFF, outside its 0 to 7 range, and repeats 0xFF in
            // the trailing pair.
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/SOSButton/Payload/Selected", 0xFF, 0x00, 0x07, 0xFF, 0xFF));
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // The payload exclusion and ignore values are both 0xFF, matching the payload element
            // default.
            int? payloadExclude = 0xFF;
            byte?[] payloadIgnore = { 0xFF };
            // The connection lookups get no exclusion value, and an empty string as their ignore
            // value.
            int? connectionExclude = null;
            var connectionIgnore = string.Empty;

            // SOS enable is not an element of this block, so its value comes from whatever else
            // populates the configuration.
            if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/SOSButton/Enable"))
            {
                //
                // Connection Relation
                //
                using (var countHelper = BlockRelation.AtLeast(report, 1, 2))
                {
                    // Both connection lookups report into countHelper rather than report directly.
                    // The helper is created from report with 1 and 2 and is disposed when the
                    // using block ends, after both calls. The {0} in each target path is a format
                    // placeholder for the set index.
                    BlockRelation.IndexedReference(configuration, countHelper, Classification.Error,

                                                   "/Configuration/Settings/Guard/SOSButton/Connection/Selected",
                                                   "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/Host",
                                                   connectionExclude, connectionIgnore);

                    // The same selected index is checked against the SMS number list, the second
                    // of the two lookups sharing countHelper.
                    BlockRelation.IndexedReference(configuration, countHelper, Classification.Error,

                                                   "/Configuration/Settings/Guard/SOSButton/Connection/Selected",
                                                   "/Configuration/Settings/Feedback/Connection/Set{0}/SMS/Number",
                                                   connectionExclude, connectionIgnore);
                }

                //
                // Payload Relation
                //
                BlockRelation.IndexedReference(configuration, report, Classification.Warning,

                                               "/Configuration/Settings/Guard/SOSButton/Payload/Selected",
                                               "/Configuration/Settings/Feedback/Payload/Set{0}/Data",
                                               payloadExclude, payloadIgnore);
            }
        }
    }
}
