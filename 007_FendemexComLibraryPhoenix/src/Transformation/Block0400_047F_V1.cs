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
    internal class Block0400_047F_V1 : Block
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Block0400_047F_V1"/> class.
        /// </summary>
        public Block0400_047F_V1(): base(1024, 1151, 1, 9)
        {
            // Bundle            
            AddSetting(new BlockElementUInt16(this, 0, ByteOrder.BigEndian, "/Configuration/Settings/Pocsag/Channel/Set{0}/Bundle", (ushort)0xFFFF, new ushort[] { 0x0000, 0x007F, 0xFFFF, 0xFFFF }));

            // Network
            AddSetting(new BlockElementBitfield(this, 2, 0, 4, "/Configuration/Settings/Pocsag/Channel/Set{0}/Network", (byte)0x0F, new byte[] { (byte)0x00, (byte)0x07, (byte)0x0F, (byte)0x0F }));

            // Subaddress
            AddSetting(new BlockElementBitfield(this, 2, 4, 2, "/Configuration/Settings/Pocsag/Channel/Set{0}/Subaddress", (byte)0, (byte)0, (byte)3));

            // Address
            AddSetting(new BlockElementUInt24(this, 3, ByteOrder.BigEndian, "/Configuration/Settings/Pocsag/Channel/Set{0}/Address", (UInt24)0, new UInt24[] { (UInt24)0x000000, (UInt24)0x000000, (UInt24)0x000008, (UInt24)0x1EA26F, (UInt24)0x1EA278, (UInt24)0x1F347F, (UInt24)0x1F3488, (UInt24)0x1FFFFF }));

            // Endaddress
            AddSetting(new BlockElementUInt24(this, 6, ByteOrder.BigEndian, "/Configuration/Settings/Pocsag/Channel/Set{0}/Endaddress", (UInt24)0, new UInt24[] { (UInt24)0x000000, (UInt24)0x000000, (UInt24)0x000008, (UInt24)0x1EA26F, (UInt24)0x1EA278, (UInt24)0x1F347F, (UInt24)0x1F3488, (UInt24)0x1FFFFF }));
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
            // These six zero entries are the values to ignore when the network index points at a
            // PLL set.
            Nullable<byte>[] ignoredValuesEcnN = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            // All checks run only when the channel is assigned to a bundle, meaning Bundle is not
            // 0xFFFF.
            if (BlockRelation.ReferenceActive(configuration, Path("/Configuration/Settings/Pocsag/Channel/Set{0}/Bundle", index), 0xFFFF))
            {
                // Network configuration
                if (configuration.Exists("/Configuration/Settings/Radio/Network/Set{0}/Pll", 0))
                {
                    // If PLL set 0 exists, the network index must name a PLL set whose values are
                    // not all ignored values.
                    BlockRelation.IndexedReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Error, Path("/Configuration/Settings/Pocsag/Channel/Set{0}/Network", index), "/Configuration/Settings/Radio/Network/Set{0}/Pll", null, ignoredValuesEcnN);
                }
                else
                {
                    // Otherwise the network index must name a frequency set with a frequency other
                    // than 0.
                    BlockRelation.IndexedReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Error, Path("/Configuration/Settings/Pocsag/Channel/Set{0}/Network", index), "/Configuration/Settings/Radio/Network/Set{0}/Frequency", null, (uint)0);
                }

                // Address
                uint address;
                // Address 0 is the default and is treated as not configured. The check runs only
                // when the value was read successfully.
                if ((configuration.GetUInt(Path("/Configuration/Settings/Pocsag/Channel/Set{0}/Address", index), out address) == null) && (address == 0))
                {
                    // This raises an error, not a range issue, because 0 is inside the raw storage
                    // range.
                    report.Add(new UnspecifiedIssue(Classification.Error, Path("/Configuration/Settings/Pocsag/Channel/Set{0}/Address", index)));
                }

                // Endaddress
                uint endaddress;
                // The end address must be at least the start address. It is compared against the
                // address value read just above.
                if ((configuration.GetUInt(Path("/Configuration/Settings/Pocsag/Channel/Set{0}/Endaddress", index), out endaddress) == null) && (endaddress < address))
                {
                    // The reported range runs from the start address up to the maximum. For
                    // example, address 0x200 with end address 0x100 reports the range
                    // {0x200, 0x1FFFFF} and the value 0x100.
                    report.Add(new OutOfRangeIssue(Classification.Error, Path("/Configuration/Settings/Pocsag/Channel/Set{0}/Endaddress", index), new uint[] { address, 0x1FFFFF }, endaddress));
                }
            }
        }
    }
}
