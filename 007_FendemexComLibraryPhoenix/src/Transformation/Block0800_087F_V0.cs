using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Represents a specific storage block 
    /// </summary>
    internal class Block0800_087F_V0 : Block
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Block0800_087F_V0"/> class.
        /// </summary>
        public Block0800_087F_V0(): base(2048, 2175, 0, 11)
        {
            // Bundle
            AddSetting(new BlockElementUInt16(this, 0, ByteOrder.BigEndian, "/Configuration/Settings/GSM/Channel/Set{0}/Bundle", (ushort)0xFFFF, new ushort[] { 0x0000, 0x00FF, 0xFFFF, 0xFFFF }));

            // Network
            AddSetting(new BlockElementBitfield(this, 2, 0, 4, "/Configuration/Settings/GSM/Channel/Set{0}/Network", (byte)0xF, new byte[] { (byte)0x0, (byte)0x3, (byte)0xF, (byte)0xF }));

            // Identifier
            AddSetting(new BlockElementString(this, 3, 8, "/Configuration/Settings/GSM/Channel/Set{0}/Identifier", string.Empty));
        }

        /// <summary>
        /// Executes a plausibility check on an element relationship level.
        /// </summary>
        /// <param name="configuration">The configuration to check.</param>
        /// <param name="storageDefinition">The storage definition of the given block.</param>
        /// <param name="report">A plausibility report object where all detected plausibility issues need to be added to.</param>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // The relative index selects which GSM channel set this block instance belongs to.
            var index = RelativeIndex(storageDefinition);
            // An empty network name is the value to ignore, so a referenced network set with no
            // name counts as missing.
            string ignoredValuesEcnS = string.Empty;

            // The checks run only for channels assigned to a bundle, meaning Bundle is not 0xFFFF.
            if (BlockRelation.ReferenceActive(configuration, Path("/Configuration/Settings/GSM/Channel/Set{0}/Bundle", index), 0xFFFF))
            {
                // Network name                
                BlockRelation.IndexedReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Error, Path("/Configuration/Settings/GSM/Channel/Set{0}/Network", index), "/Configuration/Settings/GSM/Network/Set{0}/Name", null, ignoredValuesEcnS);
                
                // Identifier
                string identifier;
                // The identifier defaults to an empty string, so an empty value on an active
                // channel means it was never set.
                if ((configuration.GetString(Path("/Configuration/Settings/GSM/Channel/Set{0}/Identifier", index), out identifier) == null) && string.IsNullOrEmpty(identifier))
                {
                    // A missing identifier is reported as an error only when the value was read
                    // without a read error.
                    report.Add(new UnspecifiedIssue(Classification.Error, Path("/Configuration/Settings/GSM/Channel/Set{0}/Identifier", index)));
                }                
            }
        }
    }    
}
