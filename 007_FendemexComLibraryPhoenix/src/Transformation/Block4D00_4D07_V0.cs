/*
 * Describes a 29-byte calling-scheme record that is used for each set, with {0} in every path
 * standing for the set number. The constructor places a 16-byte name, the divider, the decimation
 * rate, a big-endian filter frequency and the tone timing bytes at fixed offsets. Relation works
 * out the set number through RelativeIndex and reads related values back from the configuration.
 * It warns when the filter frequency is too high for the divider and decimation rate, and, through
 * CheckToneMinimal, when a tone minimum exceeds its length.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block4D00_4D07_V0 : Block
    {
        /// <summary>
        /// The size of 29 equals the bytes spanned by offsets 0 through 28, with the name taking
        /// offsets 0 to 15.
        /// </summary>
        public Block4D00_4D07_V0()
            : base(0x4D00,
                  0x4D07, 0, 29)
        {
            this.AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Analog/CallingScheme/Set{0}/Name", string.Empty));
            this.AddSetting(new BlockElementUInt8(this, 16, "/Configuration/Settings/Analog/CallingScheme/Set{0}/Divider", 2, 2, 4));
            this.AddSetting(new BlockElementUInt8(this, 17, "/Configuration/Settings/Analog/CallingScheme/Set{0}/DecimationRate", 4, 2, 6));
            this.AddSetting(new BlockElementUInt16(this, 18, ByteOrder.BigEndian, "/Configuration/Settings/Analog/CallingScheme/Set{0}/FilterPassFrequency", 2500, 1000, 9600));
            this.AddSetting(new BlockElementUInt8(this, 20, "/Configuration/Settings/Analog/CallingScheme/Set{0}/BlockSize", 0x0B, 0x07, 0x0B));
            this.AddSetting(new BlockElementUInt8(this, 21, "/Configuration/Settings/Analog/CallingScheme/Set{0}/FrequenceTolerance", 0x05, 0x01, 100));

            this.AddSetting(new BlockElementUInt8(this, 22, "/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Long/Length", 0x17, 0x01, byte.MaxValue));
            this.AddSetting(new BlockElementUInt8(this, 23, "/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Long/Minimal", 0x14, 0x01, byte.MaxValue));

            // string.Format fills only {1}, and it passes the literal "{0}" so the set slot
            // survives: the result is ".../Set{0}/Tones/Set0/Length", the same shape Relation
            // later fills with index and 0.
            this.AddSetting(new BlockElementUInt8(this, 24, string.Format("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Length", "{0}", 0), 0x05, 0x01, byte.MaxValue));
            this.AddSetting(new BlockElementUInt8(this, 25, string.Format("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Minimal", "{0}", 0), 0x04, 0x01, byte.MaxValue));

            // The pause byte sits between tone set 0 (offsets 24 and 25) and tone set 1 (offsets
            // 27 and 28), so the layout follows the offsets, not the order of the paths.
            this.AddSetting(new BlockElementUInt8(this, 26, "/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Pause", 0x00, 0x00, byte.MaxValue));

            this.AddSetting(new BlockElementUInt8(this, 27, string.Format("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Length", "{0}", 1), 0x0E, 0x01, byte.MaxValue));
            this.AddSetting(new BlockElementUInt8(this, 28, string.Format("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Minimal", "{0}", 1), 0x0D, 0x01, byte.MaxValue));
        }

        protected override void Relation(Fendemex.ComLibrary.Phoenix.Settings.Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // The set number fills {0} in each path below, so every check reads the values of this
            // record's set.
            int index = this.RelativeIndex(storageDefinition);

            Issue err;

            // [4D00]/AnalogCallingScheme[Set0]/[0x10] Divider
            // [4D00]/AnalogCallingScheme[Set0]/[0x11] Decimation Rate
            // -> (76800 / Divider / Decimation Rate / 2 > FilterPassFrequency)
            byte divider;
            // The three reads chain through ??, so after the first failure the rest are skipped
            // and no warning is added. decimation and filter start at 0 to satisfy definite
            // assignment.
            err = configuration.GetByte(Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Divider", index), out divider);
            byte decimation = 0;
            err = err ?? configuration.GetByte(Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/DecimationRate", index), out decimation);
            ushort filter = 0;
            err = err ?? configuration.GetUInt16(Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/FilterPassFrequency", index), out filter);
            // The limit uses integer division. Divider 2 and decimation 4 give 76800/2/4/2 = 4800,
            // so a filter of 4800 or more warns with range [1000, 4799]. Divider 4 and decimation
            // 6 give 1600, so even the default of 2500 warns.
            if (err == null && filter >= 76800 / divider / decimation / 2)
            {
                report.Add(new OutOfRangeIssue(
                    Classification.Warning,
                    Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/FilterPassFrequency", index),
                    new ushort[] { 1000, (ushort)((76800 / divider / decimation / 2) - 1) },
                    filter));
            }

            // Tones. Min <= Time
            CheckToneMinimal(configuration, report, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Long/Length", index), Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Long/Minimal", index));
            // Each tone pair is checked on its own, so a failed read skips only that pair.
            CheckToneMinimal(configuration, report, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Length", index, 0), Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Minimal", index, 0));
            CheckToneMinimal(configuration, report, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Length", index, 1), Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Minimal", index, 1));

        }

        /// <summary>
        /// Reads the length and then the minimum. A minimum above the length warns on the minimum
        /// path with range [1, length]; for example, length 5 and minimum 6 give [1, 5]. Equal
        /// values pass, and a failed read adds nothing.
        /// </summary>
        protected void CheckToneMinimal(Fendemex.ComLibrary.Phoenix.Settings.Configuration configuration, Report report, string pathTone, string pathMinimal)
        {
            // Tones. Min <= Time

            byte tone;
            Issue err;
            err = configuration.GetByte(pathTone, out tone);
            byte minimal = 0;
            err = err ?? configuration.GetByte(pathMinimal, out minimal);

            if (err == null && minimal > tone)
            {
                report.Add(new OutOfRangeIssue(Classification.Warning, pathMinimal, new byte[] { 1, tone }, minimal));
            }
        }
    }
}
