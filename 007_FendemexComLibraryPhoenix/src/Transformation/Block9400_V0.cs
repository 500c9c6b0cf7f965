/*
 * Declares the 19-byte unsolicited feedback block under the DataBlockId.UnsolicitedConfiguration
 * id: a 16-byte name followed by the payload, primary connection and secondary connection bytes.
 * Relation checks the connection pair and the payload and reports problems as warnings.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using static Fendemex.ComLibrary.Phoenix.Transformation.BlockRelation;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block9400_V0 : Block
    {
        public Block9400_V0() : base(DataBlockId.UnsolicitedConfiguration, 0, 19)
        {
            AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Feedback/Unsolicited/Name", string.Empty));
            // Here the payload byte comes before the two connection bytes, the reverse of the
            // other feedback blocks.
            AddSetting(new BlockElementUInt8(this, 16, "/Configuration/Settings/Feedback/Unsolicited/Payload", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 17, "/Configuration/Settings/Feedback/Unsolicited/Connection/Primary", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 18, "/Configuration/Settings/Feedback/Unsolicited/Connection/Secondary", 255, new byte[] { 0, 7, 255, 255 }));
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // This block has no enable bit, so the check is gated on the primary connection path
            // together with 255 instead.
            if (ReferenceActive(configuration, "/Configuration/Settings/Feedback/Unsolicited/Connection/Primary", 255))
            {
                ConnectionReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/Unsolicited/Connection/Primary", "/Configuration/Settings/Feedback/Unsolicited/Connection/Secondary", true, true, true);
                PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/Unsolicited/Payload", true);
            }
        }
    }
}
