/*
 * Describes block 0x9207 version 0 for the remote configuration settings, with the enable bit in
 * byte 0 and two connection bytes at offsets 1 and 2. Relation reports connection problems as
 * warnings and skips the check entirely when remote configuration is disabled.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    using Fendemex.ComLibrary.Phoenix.Data;
    using Fendemex.ComLibrary.Phoenix.Plausibility;
    using Fendemex.ComLibrary.Phoenix.Settings;

    internal class Block9207_V0 : Block920X
    {
        /// <summary>
        /// Three bytes are used, offsets 0 to 2, which matches the third argument 3.
        /// </summary>
        public Block9207_V0() : base(0x9207, 0, 3)
        {
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 0, 1,
                    "/Configuration/Settings/RemoteConfiguration/Enable",
                    0)); // Option: Enable remote configuration

            AddSetting(
                new BlockElementUInt8(
                    this,
                    1,
                    "/Configuration/Settings/RemoteConfiguration/Connection/Primary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: First Connection to server

            AddSetting(
                new BlockElementUInt8(
                    this,
                    2,
                    "/Configuration/Settings/RemoteConfiguration/Connection/Secondary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Second Connection to server
        }

        protected override void Relation(
            Configuration configuration,
            StorageBlockDefinition storageDefinition,
            Report report)
        {
            // Check remote configuration connections
            if (BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/RemoteConfiguration/Enable"))
            {
                // Passes the same flags as block 0x9206 (true, false, true), so both connection
                // pairs are checked the same way. There is no payload field to check.
                BlockRelation.ConnectionReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/RemoteConfiguration/Connection/Primary",
                    "/Configuration/Settings/RemoteConfiguration/Connection/Secondary",
                    true,
                    false,
                    true);
            }
        }
    }
}
