/*
 * Defines versions 0 to 4 of block 0x9200, which holds the deadman detection settings. Each
 * constructor registers a fixed byte layout, and each Relation override runs its checks only while
 * the Enable setting is active. Version 0 derives from Block and counts indexed references to
 * feedback connection hosts and SMS numbers itself. Versions 1 to 4 derive from Block920X and
 * report on the primary and secondary connections and the payload selection through
 * ConnectionReference and PayloadReference. Versions 2 to 4 share the layout of bytes 1 to 7 and
 * differ in the bits of byte 0 and in the trailing sensitivity bytes.
 */
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Version 0 is two bytes: the selected connection at byte 0 and the selected payload at byte
    /// 1, which defaults to 255.
    /// </summary>
    class Block9200_V0 : Block
    {
        public Block9200_V0()
            : base(0x9200, 0, 2)
        {
            // Add all settings
            AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/Guard/DeadmanDetection/Connection/Selected", 0, 0, 7));
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/DeadmanDetection/Payload/Selected", 255, new byte[]{ 0, 7, 255, 255 }));
        }

        protected override void Relation(Configuration configuration, Data.StorageBlockDefinition storageDefinition, Report report)
        {
            // These locals feed the payload check below, while startIndex stays null and context
            // stays empty for the two connection checks.
            int? referenceBlockId = 255;
            byte?[] condition = { 255 }; // NOT inside feedback block
            int? startIndex = null;
            string context = string.Empty;

            // All checks are skipped while deadman detection is disabled; Enable is not one of
            // this version's two bytes, so its value comes from the configuration as it stands.
            if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/DeadmanDetection/Enable"))
            {
                // The Host and SMS references share one counting helper created with 1 and 2 and
                // are classified as Errors; the helper is disposed of when the using block ends,
                // after both references have run.
                using (RelationCountHelper relation = BlockRelation.AtLeast(report, 1, 2))
                {
                    // Index referenced by Host, SMS
                    BlockRelation.IndexedReference(configuration, relation, Classification.Error, "/Configuration/Settings/Guard/DeadmanDetection/Connection/Selected", "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/Host", startIndex, context);
                    BlockRelation.IndexedReference(configuration, relation, Classification.Error, "/Configuration/Settings/Guard/DeadmanDetection/Connection/Selected", "/Configuration/Settings/Feedback/Connection/Set{0}/SMS/Number", startIndex, context);
                }
                // The payload check is only a Warning and goes straight to the report, outside the
                // counting helper.
                BlockRelation.IndexedReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/DeadmanDetection/Payload/Selected", "/Configuration/Settings/Feedback/Payload/Set{0}/Data", referenceBlockId, condition);
            }
        }
    }

    /// <summary>
    /// Version 1 is four bytes: Enable as bit 0 of byte 0, then the primary connection, secondary
    /// connection and payload selection in bytes 1 to 3, each defaulting to 0xFF.
    /// </summary>
    class Block9200_V1 : Block920X
    {
        public Block9200_V1()
            : base(0x9200, 1, 4)
        {
            // Add all settings
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/DeadmanDetection/Enable", 0));
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/DeadmanDetection/Connection/Primary", 0xFF, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/DeadmanDetection/Connection/Secondary", 0xFF, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Guard/DeadmanDetection/Payload/Selected", 255, new byte[] { 0, 7, 255, 255 }));
        }

        /// <summary>
        /// A faulty connection pairing is reported as an Error, a faulty payload selection only as
        /// a Warning, and neither is checked while Enable is off.
        /// </summary>
        protected override void Relation(Configuration configuration, Data.StorageBlockDefinition storageDefinition, Report report)
        {
            if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/DeadmanDetection/Enable"))
            {
                BlockRelation.ConnectionReference(configuration, report, Classification.Error, "/Configuration/Settings/Guard/DeadmanDetection/Connection/Primary", "/Configuration/Settings/Guard/DeadmanDetection/Connection/Secondary", true, true, true);
                BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/DeadmanDetection/Payload/Selected", true);
            }
        }
    }

    /// <summary>
    /// Version 2 is eight bytes: byte 0 gains PostPositioning at bit 1, bytes 1 and 2 hold the
    /// countdown and siren modes, and the connection and payload selections move to bytes 5 to 7.
    /// </summary>
    class Block9200_V2 : Block920X
    {
        public Block9200_V2()
            : base(0x9200, 2, 8)
        {
            // Add all settings
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/DeadmanDetection/Enable", 0));
            AddSetting(new BlockElementBitfield(this, 0, 1, 1, "/Configuration/Settings/Guard/DeadmanDetection/PostPositioning", 0));
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/DeadmanDetection/Countdown/Mode", 0, 0, 1));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/DeadmanDetection/Siren/Mode", 0, 0, 1));
            // The siren delay is big-endian over bytes 3 and 4, so the default of 10 is stored as
            // 0x00 followed by 0x0A.
            AddSetting(new BlockElementUInt16(this, 3, ByteOrder.BigEndian, "/Configuration/Settings/Guard/DeadmanDetection/Siren/Delay", 10));
            AddSetting(new BlockElementUInt8(this, 5, "/Configuration/Settings/Guard/DeadmanDetection/Connection/Primary", 0xFF, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 6, "/Configuration/Settings/Guard/DeadmanDetection/Connection/Secondary", 0xFF, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 7, "/Configuration/Settings/Guard/DeadmanDetection/Payload/Selected", 255, new byte[] { 0, 7, 255, 255 }));
        }

        /// <summary>
        /// Same checks as version 1; the paths are unchanged, only their byte positions moved.
        /// </summary>
        protected override void Relation(Configuration configuration, Data.StorageBlockDefinition storageDefinition, Report report)
        {
            if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/DeadmanDetection/Enable"))
            {
                BlockRelation.ConnectionReference(configuration, report, Classification.Error, "/Configuration/Settings/Guard/DeadmanDetection/Connection/Primary", "/Configuration/Settings/Guard/DeadmanDetection/Connection/Secondary", true, true, true);
                BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/DeadmanDetection/Payload/Selected", true);
            }
        }
    }

    /// <summary>
    /// Version 3 is ten bytes: it adds DetectOverhead at bit 2 of byte 0 (default 1), then a
    /// threshold byte at 8 and a timeout byte at 9 after the version 2 layout.
    /// </summary>
    class Block9200_V3 : Block920X
    {
        public Block9200_V3()
            : base(0x9200, 3, 10)
        {
            // Add all settings
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/DeadmanDetection/Enable", 0));
            AddSetting(new BlockElementBitfield(this, 0, 1, 1, "/Configuration/Settings/Guard/DeadmanDetection/PostPositioning", 0));
            AddSetting(new BlockElementBitfield(this, 0, 2, 1, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/DetectOverhead", 1));
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/DeadmanDetection/Countdown/Mode", 0, 0, 1));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/DeadmanDetection/Siren/Mode", 0, 0, 1));
            AddSetting(new BlockElementUInt16(this, 3, ByteOrder.BigEndian, "/Configuration/Settings/Guard/DeadmanDetection/Siren/Delay", 10));
            AddSetting(new BlockElementUInt8(this, 5, "/Configuration/Settings/Guard/DeadmanDetection/Connection/Primary", 0xFF, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 6, "/Configuration/Settings/Guard/DeadmanDetection/Connection/Secondary", 0xFF, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 7, "/Configuration/Settings/Guard/DeadmanDetection/Payload/Selected", 255, new byte[] { 0, 7, 255, 255 }));
            // The threshold defaults to 100 and is given the array { 0, 200 }.
            AddSetting(new BlockElementUInt8(this, 8, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Threshold", 100, new byte[] { 0, 200 }));
            AddSetting(new BlockElementUInt8(this, 9, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Timeout", 30));
        }

        protected override void Relation(Configuration configuration, Data.StorageBlockDefinition storageDefinition, Report report)
        {
            if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/DeadmanDetection/Enable"))
            {
                BlockRelation.ConnectionReference(configuration, report, Classification.Error, "/Configuration/Settings/Guard/DeadmanDetection/Connection/Primary", "/Configuration/Settings/Guard/DeadmanDetection/Connection/Secondary", true, true, true);
                BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/DeadmanDetection/Payload/Selected", true);

                // Warns only when both values read back without error, overhead detection is off
                // and the threshold is 0. For example, threshold 0 with DetectOverhead 1 gives no
                // warning, while threshold 0 with DetectOverhead 0 does. Because &&
                // short-circuits, DetectOverhead is not read when the threshold cannot be read.
                if (configuration.GetByte("/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Threshold", out byte threshold) == null &&
                    configuration.GetBool("/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/DetectOverhead", out bool detectOverhead) == null &&
                    !detectOverhead && threshold == 0)
                {
                    // The warning is attached to the threshold path, not to DetectOverhead.
                    report.Add(new UnspecifiedIssue(Classification.Warning, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Threshold"));
                }
            }
        }
    }

    /// <summary>
    /// Version 4 is ten bytes: bits 2 and 3 of byte 0 become a 2-bit Orientation (values 0 to 3) in
    /// place of DetectOverhead, and bytes 1 to 9 match version 3.
    /// </summary>
    class Block9200_V4 : Block920X
    {
        public Block9200_V4()
            : base(0x9200, 4, 10)
        {
            // Add all settings
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/DeadmanDetection/Enable", 0));
            AddSetting(new BlockElementBitfield(this, 0, 1, 1, "/Configuration/Settings/Guard/DeadmanDetection/PostPositioning", 0));
            AddSetting(new BlockElementBitfield(this, 0, 2, 2, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Orientation", 0, 0, 3));
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/DeadmanDetection/Countdown/Mode", 0, 0, 1));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/DeadmanDetection/Siren/Mode", 0, 0, 1));
            AddSetting(new BlockElementUInt16(this, 3, ByteOrder.BigEndian, "/Configuration/Settings/Guard/DeadmanDetection/Siren/Delay", 10));
            AddSetting(new BlockElementUInt8(this, 5, "/Configuration/Settings/Guard/DeadmanDetection/Connection/Primary", 0xFF, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 6, "/Configuration/Settings/Guard/DeadmanDetection/Connection/Secondary", 0xFF, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 7, "/Configuration/Settings/Guard/DeadmanDetection/Payload/Selected", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 8, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Threshold", 100, new byte[] { 0, 200 }));
            AddSetting(new BlockElementUInt8(this, 9, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Timeout", 30));
        }

        /// <summary>
        /// With no DetectOverhead there is no threshold check here; only the connection and payload
        /// references run, and only while Enable is active.
        /// </summary>
        protected override void Relation(Configuration configuration, Data.StorageBlockDefinition storageDefinition, Report report)
        {
            if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/DeadmanDetection/Enable"))
            {
                BlockRelation.ConnectionReference(configuration, report, Classification.Error, "/Configuration/Settings/Guard/DeadmanDetection/Connection/Primary", "/Configuration/Settings/Guard/DeadmanDetection/Connection/Secondary", true, true, true);
                BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/DeadmanDetection/Payload/Selected", true);
            }
        }
    }
}
