/*
 * Describes block 0x9206 version 0 for the AGPS on-demand settings: an enable bit in byte 0 and
 * primary and secondary connection bytes at offsets 1 and 2. Relation checks both connections at
 * warning level, and only while the enable flag is active.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    using Fendemex.ComLibrary.Phoenix.Data;
    using Fendemex.ComLibrary.Phoenix.Plausibility;
    using Fendemex.ComLibrary.Phoenix.Settings;

    internal class Block9206_V0 : Block920X
    {
        /// <summary>
        /// The third argument 3 matches the offsets 0 to 2 used below.
        /// </summary>
        public Block9206_V0() : base(0x9206, 0, 3)
        {
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 0, 1,
                    "/Configuration/Settings/GPS/AGPS/OnDemand/Enable",
                    0)); // Option: Enable AGPS on demand

            AddSetting(
                new BlockElementUInt8(
                    this,
                    1,
                    "/Configuration/Settings/GPS/AGPS/OnDemand/Connection/Primary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: First Connection to server

            AddSetting(
                new BlockElementUInt8(
                    this,
                    2,
                    "/Configuration/Settings/GPS/AGPS/OnDemand/Connection/Secondary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Second Connection to server
        }

        protected override void Relation(
            Configuration configuration,
            StorageBlockDefinition storageDefinition,
            Report report)
        {
            // Check AGPS connections
            if (BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/GPS/AGPS/OnDemand/Enable"))
            {
                // The second of the three flags is false here, where the 9205 and 9209 blocks pass
                // true. No payload check follows, since this block defines no payload field.
                BlockRelation.ConnectionReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/GPS/AGPS/OnDemand/Connection/Primary",
                    "/Configuration/Settings/GPS/AGPS/OnDemand/Connection/Secondary",
                    true,
                    false,
                    true);
            }
        }
    }
}
