/*
 * Declares version 2 of a four-byte block that holds the local lifecheck settings, and checks
 * related settings once that lifecheck is enabled. The constructor maps each byte to a
 * configuration path, and Relation runs later on a filled configuration and adds issues to the
 * report.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using static Fendemex.ComLibrary.Phoenix.Transformation.BlockRelation;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block920A_V2 : Block920X
    {
        public Block920A_V2() : base(37386, 2, 4)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/Lifecheck/Local/Enable", 0));
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/Lifecheck/Local/Countdown/Mode", 0, 0, 1));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/Lifecheck/Local/Countdown/Duration", 15, 0, 120));
            AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Guard/Lifecheck/Local/Siren/Mode", 0, 0, 1));
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            if (ReferenceActive(configuration, "/Configuration/Settings/Guard/Lifecheck/Local/Enable"))
            {
                // The connection and payload paths checked here belong to the general guard
                // settings, not to this block. With the local lifecheck enabled, a connection
                // problem is reported as an error and a payload problem only as a warning.
                ConnectionReference(configuration, report, Classification.Error, "/Configuration/Settings/Guard/Connection/Primary", "/Configuration/Settings/Guard/Connection/Secondary", true, true, true, true, true);
                PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/Payload/Initial", true);
                PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/Payload/Subsequent", true);
            }
        }
    }
}
