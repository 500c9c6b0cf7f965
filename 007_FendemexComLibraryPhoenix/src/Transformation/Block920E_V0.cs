/*
 * Declares the four-byte GPS tracking block, made up of an enable bit, one connection byte, a
 * payload byte and an interval byte. Once tracking is enabled, Relation checks the connection and
 * the payload and reports any problem as a warning.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using static Fendemex.ComLibrary.Phoenix.Transformation.BlockRelation;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block920E_V0 : Block920X
    {
        public Block920E_V0() : base(37390, 0, 4)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/GPS/Tracking/Enable", 0));
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/GPS/Tracking/Connection/Primary", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/GPS/Tracking/Payload", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/GPS/Tracking/Interval", 10, 10, 180));
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            if (ReferenceActive(configuration, "/Configuration/Settings/GPS/Tracking/Enable"))
            {
                // This block has only a primary connection, so it uses the ConnectionReference
                // overload that takes a single path before the three flags.
                ConnectionReference(configuration, report, Classification.Warning, "/Configuration/Settings/GPS/Tracking/Connection/Primary", true, false, true);
                PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/GPS/Tracking/Payload", true);
            }
        }
    }
}
