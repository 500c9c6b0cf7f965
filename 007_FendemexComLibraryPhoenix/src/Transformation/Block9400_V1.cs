/*
 * Maps an 18-byte unsolicited-feedback configuration block, layout version 1, onto configuration
 * paths. It holds a 16-byte name at offset 0, then single payload and primary-connection bytes at
 * offsets 16 and 17, and it adds cross-reference checks on those two values.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block9400_V1 : Block
    {
        public Block9400_V1()
            : base(DataBlockId.UnsolicitedConfiguration, 1, 18)
        {
            AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Feedback/Unsolicited/Name", string.Empty));
            // The range array is read as min/max pairs, allowing 0 to 7 or exactly 0xFF. The
            // default 0xFF falls in the second pair.
            AddSetting(new BlockElementUInt8(this, 16, "/Configuration/Settings/Feedback/Unsolicited/Payload", 0xFF, new Byte[] { 0, 7, 0xFF, 0xFF }));
            AddSetting(new BlockElementUInt8(this, 17, "/Configuration/Settings/Feedback/Unsolicited/Connection/Primary", 0xFF, new Byte[] { 0, 7, 0xFF, 0xFF }));
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // Both reference checks run only when ReferenceActive accepts the primary connection
            // value against 0xFF, and each finding is classified as a warning.
            if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Feedback/Unsolicited/Connection/Primary", 0xFF))
            {
                BlockRelation.ConnectionReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/Unsolicited/Connection/Primary", true, true, true);
                BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/Unsolicited/Payload", true);
            }
        }
    }
}
