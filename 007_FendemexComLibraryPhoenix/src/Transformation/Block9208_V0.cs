/*
 * Describes block 0x9208 version 0 for the terminal replacement settings: an enable bit in byte 0,
 * the primary connection at offset 1 and the secondary at offset 2. When the enable flag is
 * active, Relation checks both connection references at warning level; otherwise it leaves the
 * report unchanged.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    using Fendemex.ComLibrary.Phoenix.Data;
    using Fendemex.ComLibrary.Phoenix.Plausibility;
    using Fendemex.ComLibrary.Phoenix.Settings;

    internal class Block9208_V0 : Block920X
    {
        /// <summary>
        /// The 3 is one past the last offset used, 2.
        /// </summary>
        public Block9208_V0() : base(0x9208, 0, 3)
        {
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 0, 1,
                    "/Configuration/Settings/TerminalReplacement/Enable",
                    0)); // Option: Enable terminal replacement

            AddSetting(
                new BlockElementUInt8(
                    this,
                    1,
                    "/Configuration/Settings/TerminalReplacement/Connection/Primary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: First Connection to server

            AddSetting(
                new BlockElementUInt8(
                    this,
                    2,
                    "/Configuration/Settings/TerminalReplacement/Connection/Secondary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Second Connection to server
        }

        protected override void Relation(
            Configuration configuration,
            StorageBlockDefinition storageDefinition,
            Report report)
        {
            // Check terminal replacement connections
            if (BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/TerminalReplacement/Enable"))
            {
                // Passes true, false, true like blocks 0x9206 and 0x9207, with no payload check
                // because this block has no payload field.
                BlockRelation.ConnectionReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/TerminalReplacement/Connection/Primary",
                    "/Configuration/Settings/TerminalReplacement/Connection/Secondary",
                    true,
                    false,
                    true);
            }
        }
    }
}
