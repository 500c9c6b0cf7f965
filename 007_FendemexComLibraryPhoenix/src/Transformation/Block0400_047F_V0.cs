using System;
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Represents a specific storage block 
    /// </summary>
    internal class Block0400_047F_V0 : Block
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Block0400_047F_V0"/> class.
        /// </summary>
        public Block0400_047F_V0(): base(1024, 1151, 0, 9)
        {
            // Bundle            
            AddSetting(new BlockElementUInt16(this, 0, ByteOrder.BigEndian, Path(SettingsPathTemplates.PocsagChannelBundle), (ushort)0xFFFF, new ushort[] { 0x0000, 0x007F, 0xFFFF, 0xFFFF }));

            // Network
            AddSetting(new BlockElementBitfield(this, 2, 0, 4, Path(SettingsPathTemplates.PocsagChannelNetwork), (byte)0x0F, new byte[] { (byte)0x00, (byte)0x07, (byte)0x0F, (byte)0x0F }));

            // Subaddress
            AddSetting(new BlockElementBitfield(this, 2, 4, 2, Path(SettingsPathTemplates.PocsagChannelSubaddress), 0, 0, 3));

            // Address
            AddSetting(new BlockElementUInt24(this, 3, ByteOrder.BigEndian, Path(SettingsPathTemplates.PocsagChannelAddress), (UInt24)0, new UInt24[] { (UInt24)0x00, (UInt24)0x000008, (UInt24)0x1E9EEF, (UInt24)0x1E9EF8, (UInt24)0x1F5F7F, (UInt24)0x1F5F88, (UInt24)0x1FFFFF }));

            // Endaddress
            AddSetting(new BlockElementUInt24(this, 6, ByteOrder.BigEndian, Path(SettingsPathTemplates.PocsagChannelEndaddress), (UInt24)0, new UInt24[] { (UInt24)0x00, (UInt24)0x000008, (UInt24)0x1E9EEF, (UInt24)0x1E9EF8, (UInt24)0x1F5F7F, (UInt24)0x1F5F88, (UInt24)0x1FFFFF }));
        }

        /// <summary>
        /// Executes a plausibility check on an element relationship level.
        /// </summary>
        /// <param name="configuration">The configuration to check.</param>
        /// <param name="storageDefinition">The storage definition of the given block.</param>
        /// <param name="report">A plausibility report object where all detected plausibility issues need to be added to.</param>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // The relative index selects which channel set this block instance belongs to, so
            // every path below is formatted with it.
            var index = RelativeIndex(storageDefinition);
            // These six zero entries are passed as the values to ignore when the referenced PLL
            // network entry is checked.
            Nullable<byte>[] ignoredValuesEcnN = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            // Network configuration
            if (BlockRelation.ReferenceActive(configuration, Path(SettingsPathTemplates.PocsagChannelBundle, index), 0xFFFF))
            {
                // The network number points either at a PLL network set or at a frequency set.
                // Which one is used depends on whether PLL set 0 exists in the configuration.
                if (configuration.Exists("/Configuration/Settings/Radio/Network/Set{0}/Pll", 0))
                {
                    // A network index that refers to a PLL set holding only ignored values is
                    // reported as an error.
                    BlockRelation.IndexedReference(configuration, report, Plausibility.Classification.Error, Path(SettingsPathTemplates.PocsagChannelNetwork, index), "/Configuration/Settings/Radio/Network/Set{0}/Pll", null, ignoredValuesEcnN);
                }
                else
                {
                    // Without PLL sets, the network must reference a frequency set whose value is
                    // not 0.
                    BlockRelation.IndexedReference(configuration, report, Plausibility.Classification.Error, Path(SettingsPathTemplates.PocsagChannelNetwork, index), "/Configuration/Settings/Radio/Network/Set{0}/Frequency", null, (uint)0);
                }
                
                // Address
                uint address;
                // The address is checked only when it was read without an error. Address 0 is the
                // default and counts as unspecified.
                if ((configuration.GetUInt(Path(SettingsPathTemplates.PocsagChannelAddress, index), out address) == null) && (address == 0))
                {
                    // This is reported as an error, not as a range issue, because 0 is a legal raw
                    // value in the storage range.
                    report.Add(new UnspecifiedIssue(Classification.Error, Path(SettingsPathTemplates.PocsagChannelAddress, index)));
                }

                // Endaddress
                uint endaddress;
                // The end address must not be below the start address. If reading the address
                // failed, the address variable keeps the value that GetUInt assigned to it.
                if ((configuration.GetUInt(Path(SettingsPathTemplates.PocsagChannelEndaddress, index), out endaddress) == null) && (endaddress < address))
                {
                    // The reported accepted range runs from the start address up to the maximum.
                    // For example, with address 0x100 and end address 0x50, the range is
                    // {0x100, 0x1FFFFF} and the value is 0x50.
                    report.Add(new OutOfRangeIssue(Classification.Error, Path(SettingsPathTemplates.PocsagChannelEndaddress, index), new uint[] { address, 0x1FFFFF }, endaddress));
                }                
            }
        }
    }    
}
