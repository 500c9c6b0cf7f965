/*
 * Defines version 7 of block 0x9200, six bytes of deadman detection settings, and a plausibility
 * pass that depends only on the enable bit. Connections and payloads are not stored in this block.
 * When detection is enabled, Relation checks the shared Guard primary and secondary connections as
 * errors and the shared initial and subsequent payloads as warnings. No guard mode is consulted,
 * so the timeout, countdown and siren values are checked only against the element ranges set in
 * the constructor.
 */
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block9200_V7
        : Block920X
    {
        /// <summary>
        /// The trailing 6 matches the span of the elements below, offsets 0 to 5.
        /// </summary>
        public Block9200_V7()
            : base(0x9200, 7, 6)
        {
            // Bit 0 of byte 0 holds the enable flag and bits 2 and 3 hold the orientation, hence
            // its 0 to 3 range.
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/DeadmanDetection/Enable", 0));
            AddSetting(new BlockElementBitfield(this, 0, 2, 2, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Orientation", 0, 0x00, 0x03));

            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/DeadmanDetection/Countdown/Mode", 0, 0x00, 0x01));
            // Deadman Countdown Duration
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/DeadmanDetection/Countdown/Duration", 15, 0x00, 0x78));

            AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Guard/DeadmanDetection/Siren/Mode", 0, 0x00, 0x01));
            //
            // Sensitivity is a percentage from 0 to 200 to be mapped to the same range as in ARTEMIS II.
            //
            AddSetting(new BlockElementUInt8(this, 4, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Threshold", 100, 0x00, 0xC8));
            // The timeout defaults to 30 and is given no range of its own.
            AddSetting(new BlockElementUInt8(this, 5, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Timeout", 30));
        }

        /// <summary>
        /// Overrides the base hook to add cross-setting issues to report; storageDefinition is not
        /// read.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // With detection disabled, this version reports nothing at all.
            if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/DeadmanDetection/Enable"))
            {
                //
                // Connection Relation
                //
                BlockRelation.ConnectionReference(configuration, report, Classification.Error,

                                                  "/Configuration/Settings/Guard/Connection/Primary",
                                                  "/Configuration/Settings/Guard/Connection/Secondary",
                                                  true, true, true, true, true);

                //
                // Payload Relation
                //
                BlockRelation.PayloadReference(configuration, report, Classification.Warning,

                                               "/Configuration/Settings/Guard/Payload/Initial",
                                               true);

                BlockRelation.PayloadReference(configuration, report, Classification.Warning,

                                               "/Configuration/Settings/Guard/Payload/Subsequent",
                                               true);
            }
        }
    }
}
