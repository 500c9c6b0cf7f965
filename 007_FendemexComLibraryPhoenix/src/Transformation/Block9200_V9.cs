/*
 * Defines version 9 of block 0x9200, the same eight-byte deadman detection layout with immobility
 * flag and timeout, and a plausibility pass without any guard mode checks. When detection is
 * enabled, Relation checks the shared Guard primary and secondary connections as errors and the
 * initial and subsequent payloads as warnings. If immobility is enabled too, the immobility
 * timeout must exceed the detection timeout. With detection disabled, nothing is reported.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block9200_V9
        : Block920X
    {
        /// <summary>
        /// The trailing 8 matches the span of the elements below: offsets 0 to 5 plus the two-byte
        /// timeout at 6 and 7.
        /// </summary>
        public Block9200_V9()
            : base(0x9200, 9, 8)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/DeadmanDetection/Enable", 0));
            // Bit 1 of byte 0 holds the immobility flag; bit 0 holds the enable flag and bits 2
            // and 3 the orientation.
            AddSetting(new BlockElementBitfield(this, 0, 1, 1, "/Configuration/Settings/Guard/DeadmanDetection/Immobility/Enable", 0));
            AddSetting(new BlockElementBitfield(this, 0, 2, 2, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Orientation", 0, 0x00, 0x03));

            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/DeadmanDetection/Countdown/Mode", 0, 0x00, 0x01));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/DeadmanDetection/Countdown/Duration", 15, 0x00, 0x78));

            AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Guard/DeadmanDetection/Siren/Mode", 0, 0x00, 0x01));

            //
            // Sensitivity is a percentage from 0 to 200 to be mapped to the same range as in ARTEMIS II.
            //
            AddSetting(new BlockElementUInt8(this, 4, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Threshold", 100, 0x00, 0xC8));
            AddSetting(new BlockElementUInt8(this, 5, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Timeout", 30));

            // Stored big-endian at offsets 6 and 7; its default of 60 exceeds the detection
            // timeout default of 30, so the defaults satisfy the check in Relation.
            AddSetting(new BlockElementUInt16(this, 6, ByteOrder.BigEndian, "/Configuration/Settings/Guard/DeadmanDetection/Immobility/Timeout", 60));
        }

        /// <summary>
        /// Overrides the base hook to add cross-setting issues to report; storageDefinition is not
        /// read.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // All checks below depend on the enable bit; a disabled block adds no issues.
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

                // These locals are assigned only through the out arguments in the condition below.
                byte sensitivity;
                short immobility;

                // The reads run only when immobility is enabled and both must succeed, so a
                // missing value skips the comparison. Example: detection timeout 30 against
                // immobility timeout 60 passes, while 45 against 45 adds an error.
                if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/DeadmanDetection/Immobility/Enable") &&
                    configuration.GetByte("/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Timeout", out sensitivity) == null &&
                    configuration.GetInt16("/Configuration/Settings/Guard/DeadmanDetection/Immobility/Timeout", out immobility) == null &&
                    sensitivity >= immobility)
                {
                    // The error names only the immobility timeout path and carries no allowed
                    // range.
                    report.Add(new UnspecifiedIssue(Classification.Error,

                                                    "/Configuration/Settings/Guard/DeadmanDetection/Immobility/Timeout"));
                }
            }
        }
    }
}
