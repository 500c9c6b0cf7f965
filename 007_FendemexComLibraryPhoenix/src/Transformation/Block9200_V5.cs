/*
 * Defines version 5 of storage block 0x9200, an 11-byte layout of deadman detection settings, and
 * checks how those settings relate to the rest of the configuration. The constructor registers one
 * element per setting path with its byte offset, default and allowed range. Relation runs only
 * when the enable bit is set. It then checks the detection's own primary and secondary connection
 * choices as errors and its initial and subsequent payload choices as warnings.
 */
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block9200_V5
        : Block920X
    {
        /// <summary>
        /// Besides the block number and version 5, the base call gets 11, which matches the span of
        /// the elements below: offsets 0 to 10, with the two-byte siren delay filling offsets 3 and
        /// 4.
        /// </summary>
        public Block9200_V5()
            : base(0x9200, 5, 11)
        {
            // Byte 0 is shared by two bitfields: the enable flag takes one bit at position 0, and
            // the orientation takes two bits from position 2, which is why its range stops at
            // 0x03.
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/DeadmanDetection/Enable", 0));
            AddSetting(new BlockElementBitfield(this, 0, 2, 2, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Orientation", 0, 0x00, 0x03));

            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/DeadmanDetection/Countdown/Mode", 0, 0x00, 0x01));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/DeadmanDetection/Siren/Mode", 0, 0x00, 0x01));
            // Deadman Siren Offset
            AddSetting(new BlockElementUInt16(this, 3, ByteOrder.BigEndian, "/Configuration/Settings/Guard/DeadmanDetection/Siren/Delay", 10));

            // Connection and payload indices range over 0 to 7 but default to 0xFF, the same value
            // given again in the trailing pair.
            AddSetting(new BlockElementUInt8(this, 5, "/Configuration/Settings/Guard/DeadmanDetection/Connection/Primary", 0xFF, 0x00, 0x07, 0xFF, 0xFF));
            AddSetting(new BlockElementUInt8(this, 6, "/Configuration/Settings/Guard/DeadmanDetection/Connection/Secondary", 0xFF, 0x00, 0x07, 0xFF, 0xFF));

            AddSetting(new BlockElementUInt8(this, 7, "/Configuration/Settings/Guard/DeadmanDetection/Payload/Initial", 0xFF, 0x00, 0x07, 0xFF, 0xFF));
            AddSetting(new BlockElementUInt8(this, 8, "/Configuration/Settings/Guard/DeadmanDetection/Payload/Subsequent", 0xFF, 0x00, 0x07, 0xFF, 0xFF));

            //
            // Sensitivity is a percentage from 0 to 200 to be mapped to the same range as in ARTEMIS II.
            //
            AddSetting(new BlockElementUInt8(this, 9, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Threshold", 100, 0x00, 0xC8));
            // The timeout defaults to 30 and, unlike its neighbours, is given no explicit range.
            AddSetting(new BlockElementUInt8(this, 10, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Timeout", 30));
        }

        /// <summary>
        /// Overrides the base hook to add cross-setting issues to report; storageDefinition is not
        /// read here.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // While the enable bit is clear, every connection and payload reference is skipped, so
            // dangling indices in a disabled block raise no issue.
            if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/DeadmanDetection/Enable"))
            {
                //
                // Connection Relation
                //
                BlockRelation.ConnectionReference(configuration, report, Classification.Error,

                                                  "/Configuration/Settings/Guard/DeadmanDetection/Connection/Primary",
                                                  "/Configuration/Settings/Guard/DeadmanDetection/Connection/Secondary",

                                                  true, true, true);

                //
                // Payload Relation
                //
                BlockRelation.PayloadReference(configuration, report, Classification.Warning,

                                               "/Configuration/Settings/Guard/DeadmanDetection/Payload/Initial",
                                               true);

                // Initial and subsequent payloads are checked by separate calls, so each bad
                // selection adds its own warning.
                BlockRelation.PayloadReference(configuration, report, Classification.Warning,

                                               "/Configuration/Settings/Guard/DeadmanDetection/Payload/Subsequent",
                                               true);
            }
        }
    }
}
