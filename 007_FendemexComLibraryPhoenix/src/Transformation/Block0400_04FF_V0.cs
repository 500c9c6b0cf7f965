/*
 * Maps one Pocsag channel settings set onto storage and checks it against other settings. The
 * constructor binds a big-endian 16-bit Bundle at offset 0, Network and Subaddress bitfields
 * sharing offset 2, and a big-endian 24-bit Address at offset 3, each to a Set{0} path. Relation
 * fills that placeholder with the set's index. Only while the bundle reference is active does it
 * check the network reference and report a zero address.
 */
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
    internal class Block0400_04FF_V0 : Block
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Block0400_04FF_V0"/> class.
        /// </summary>
        public Block0400_04FF_V0(): base(1024, 1279, 0, 6)
        {
            // Bundle
            AddSetting(new BlockElementUInt16(this, 0, ByteOrder.BigEndian, "/Configuration/Settings/Pocsag/Channel/Set{0}/Bundle", (ushort)0xFFFF, new ushort[] { 0x0000, 0x00FF, 0xFFFF, 0xFFFF }));

            // Network
            AddSetting(new BlockElementBitfield(this, 2, 0, 4, "/Configuration/Settings/Pocsag/Channel/Set{0}/Network", (byte)0x0F, new byte[] { (byte)0x00, (byte)0x07, (byte)0x0F, (byte)0x0F }));

            // Subaddress
            AddSetting(new BlockElementBitfield(this, 2, 4, 2, "/Configuration/Settings/Pocsag/Channel/Set{0}/Subaddress", 0, 0, 3));

            // Address
            AddSetting(new BlockElementUInt24(this, 3, ByteOrder.BigEndian, "/Configuration/Settings/Pocsag/Channel/Set{0}/Address", (UInt24)0, new UInt24[] { (UInt24)0x000000, (UInt24)0x000000, (UInt24)0x000008, (UInt24)0x1EA26F, (UInt24)0x1EA278, (UInt24)0x1F347F, (UInt24)0x1F3488, (UInt24)0x1FFFFF }));
        }

        /// <summary>
        /// Executes a plausibility check on an element relationship level.
        /// </summary>
        /// <param name="configuration">The configuration to check.</param>
        /// <param name="storageDefinition">The storage definition of the given block.</param>
        /// <param name="report">A plausibility report object where all detected plausibility issues need to be added to.</param>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // The relative index replaces Set{0} in every channel path below, so all reads address
            // this channel's own set.
            var index = RelativeIndex(storageDefinition);
            // These are the ignored values for the Pll reference check; the Frequency check passes
            // (uint)0 instead.
            Nullable<byte>[] ignoredValuesEcnN = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            // 0xFFFF is also the Bundle default from the constructor; when this returns false,
            // nothing is reported for the set.
            if (BlockRelation.ReferenceActive(configuration, Path("/Configuration/Settings/Pocsag/Channel/Set{0}/Bundle", index), 0xFFFF))
            {
                // Network configuration
                uint network;
                string path = Path("/Configuration/Settings/Pocsag/Channel/Set{0}/Network", index);
                // The value is compared only when the getter returns null. 0x0F is the Network
                // default and the last value in its list. Any other value, or a failed read, goes
                // to the reference check instead.
                if ((configuration.GetUInt32(path, out network) == null) && (network == 0x0F))
                {
                    report.Add(new NotSupportedIssue(Classification.Error, path, Path("/Configuration/Settings/Pocsag/Channel/Set{0}/Bundle", index), network));
                }
                else
                {
                    // The choice between Pll and Frequency depends only on whether network set 0
                    // has a Pll entry, not on the set the channel names.
                    if (configuration.Exists("/Configuration/Settings/Radio/Network/Set{0}/Pll", 0))
                    {
                        BlockRelation.IndexedReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Error, path, "/Configuration/Settings/Radio/Network/Set{0}/Pll", null, ignoredValuesEcnN);
                    }
                    else
                    {
                        BlockRelation.IndexedReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Error, path, "/Configuration/Settings/Radio/Network/Set{0}/Frequency", null, (uint)0);
                    }
                }

                // Address
                uint address;
                // An address of 0, which is also its default, is reported; this block defines no
                // end address, so no range check follows.
                if ((configuration.GetUInt(Path("/Configuration/Settings/Pocsag/Channel/Set{0}/Address", index), out address) == null) && (address == 0))
                {
                    report.Add(new UnspecifiedIssue(Classification.Error, Path("/Configuration/Settings/Pocsag/Channel/Set{0}/Address", index)));
                }
            }
        }
    }    
}
