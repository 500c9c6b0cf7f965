using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Represents a specific storage block 
    /// </summary>
    internal class Block0A00_0AFF_V0 : Block
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Block0A00_0AFF_V0"/> class.
        /// </summary>
        public Block0A00_0AFF_V0(): base(2560, 2815, 0, 10)
        {
            // Bundle
            AddSetting(new BlockElementUInt16(this, 0, ByteOrder.BigEndian, "/Configuration/Settings/BLE/Channel/Set{0}/Bundle", (ushort)0xFFFF, new ushort[] { 0x0000, 0x00FF, 0xFFFF, 0xFFFF }));

            // Identifier
            AddSetting(new BlockElementString(this, 2, 8, "/Configuration/Settings/BLE/Channel/Set{0}/Identifier", string.Empty));
        }

        /// <summary>
        /// Executes a plausibility check on an element relationship level.
        /// </summary>
        /// <param name="configuration">The configuration to check.</param>
        /// <param name="storageDefinition">The storage definition of the given block.</param>
        /// <param name="report">A plausibility report object where all detected plausibility issues need to be added to.</param>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // The relative index selects which BLE channel set this block instance belongs to.
            var index = RelativeIndex(storageDefinition);

            // The identifier check is skipped for channels with no bundle, meaning Bundle is
            // 0xFFFF.
            if (BlockRelation.ReferenceActive(configuration, Path("/Configuration/Settings/BLE/Channel/Set{0}/Bundle", index), 0xFFFF))
            {
                // Identifier
                string identifier;
                // The identifier defaults to an empty string, so an empty value on an active
                // channel is treated as unset.
                if ((configuration.GetString(Path("/Configuration/Settings/BLE/Channel/Set{0}/Identifier", index), out identifier) == null) && string.IsNullOrEmpty(identifier))
                {
                    // The issue is reported only when reading the identifier succeeded.
                    report.Add(new UnspecifiedIssue(Classification.Error, Path("/Configuration/Settings/BLE/Channel/Set{0}/Identifier", index)));
                }                
            }
        }
    }    
}
