/*
 * Declares the four-byte disposability feedback block: an enable bit at byte 0, followed by the
 * primary connection, secondary connection and payload bytes. When the enable bit is active,
 * Relation checks the connection pair and the payload against the rest of the configuration and
 * reports any problem as a warning.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using static Fendemex.ComLibrary.Phoenix.Transformation.BlockRelation;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block920D_V0 : Block920X
    {
        public Block920D_V0() : base(37389, 0, 4)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Feedback/Disposability/Enable", 0));
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Feedback/Disposability/Connection/Primary", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Feedback/Disposability/Connection/Secondary", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Feedback/Disposability/Payload", 255, new byte[] { 0, 7, 255, 255 }));
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            if (ReferenceActive(configuration, "/Configuration/Settings/Feedback/Disposability/Enable"))
            {
                // Takes three flags instead of the five the guard blocks pass, and uses Warning
                // rather than Error, so an incomplete setup here is never classified as an error.
                ConnectionReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/Disposability/Connection/Primary", "/Configuration/Settings/Feedback/Disposability/Connection/Secondary", true, false, true);
                PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/Disposability/Payload", true);
            }
        }
    }
}
