using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Represents a specific storage block 
    /// </summary>
    internal class Block0C00_0CFF_V0 : Block
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Block0C00_0CFF_V0"/> class.
        /// </summary>
        public Block0C00_0CFF_V0(): base(3072, 3327, 0, 8)
        {
            // Bundle
            AddSetting(new BlockElementUInt16(this, 0, ByteOrder.BigEndian, "/Configuration/Settings/Analog/Channel/Set{0}/Bundle", (ushort)0xFFFF, new ushort[] { 0x0000, 0x00FF, 0xFFFF, 0xFFFF }));

            // Network
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Analog/Channel/Set{0}/Network", (byte)0xFF, new byte[] { (byte)0x00, (byte)0x3F, (byte)0xFF, (byte)0xFF }));

            // Sequence length
            AddSetting(new BlockElementBitfield(this, 3, 0, 3, "/Configuration/Settings/Analog/Channel/Set{0}/SequenceLength", (byte)0x2, (byte)0x01, (byte)0x02));

            // Tone 0
            AddSetting(new BlockElementUInt16(this, 4, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Analog/Channel/Set{0}/Tone/Set{1}/Frequency", "{0}", 0), (ushort)0, new ushort[] { 0, 0, 1000, 48000 }));

            // Tone 1
            AddSetting(new BlockElementUInt16(this, 6, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Analog/Channel/Set{0}/Tone/Set{1}/Frequency", "{0}", 1), (ushort)0, new ushort[] { 0, 0, 1000, 48000 }));
        }

        /// <summary>
        /// Executes a plausibility check on an element relationship level.
        /// </summary>
        /// <param name="configuration">The configuration to check.</param>
        /// <param name="storageDefinition">The storage definition of the given block.</param>
        /// <param name="report">A plausibility report object where all detected plausibility issues need to be added to.</param>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // The relative index selects which analog channel set this block instance belongs to.
            var index = RelativeIndex(storageDefinition);

            // The checks run only for channels assigned to a bundle, meaning Bundle is not 0xFFFF.
            if (BlockRelation.ReferenceActive(configuration, Path("/Configuration/Settings/Analog/Channel/Set{0}/Bundle", index), 0xFFFF))
            {
                // Network                
                BlockRelation.IndexedReference(configuration, report, Fendemex.ComLibrary.Phoenix.Plausibility.Classification.Error, Path("/Configuration/Settings/Analog/Channel/Set{0}/Network", index), "/Configuration/Settings/Radio/Network/Set{0}/Frequency", null, (uint)0);

                // Tone sequence
                ushort tone;
                // The sequence length sets how many tone frequencies must be filled in. It is
                // limited to 1 or 2 here.
                byte length;
                // If the length cannot be read, no tone is checked at all.
                if (configuration.GetByte(Path("/Configuration/Settings/Analog/Channel/Set{0}/SequenceLength", index), out length) == null)
                {
                    // Only the first length tones are checked. For example, length 1 checks tone 0
                    // only, and a tone 1 left at 0 is accepted.
                    for (int i = 0; i < length; i++)
                    {                        
                        // A frequency of 0 is the default and marks the tone as unspecified.
                        // Values that are not 0 must lie between 1000 and 48000 by the element
                        // range.
                        if ((configuration.GetUInt16(Path("/Configuration/Settings/Analog/Channel/Set{0}/Tone/Set{1}/Frequency", index, i), out tone) == null) && (tone == 0))
                        {
                            // Each missing tone is reported on its own path, so both tones can
                            // raise issues.
                            report.Add(new UnspecifiedIssue(Classification.Error, Path("/Configuration/Settings/Analog/Channel/Set{0}/Tone/Set{1}/Frequency", index, i)));
                        }
                    }
                }
            }
        }
    }    
}
