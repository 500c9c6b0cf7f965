/*
 * Describes the 27-byte calling-scheme record for each set. It has no filter frequency, so every
 * field after the decimation rate sits two bytes earlier than in the 29-byte layout, and tone
 * values are capped at 200. Relation works out the set number and checks each of the three tone
 * pairs for a minimum above its length through CheckToneMinimal. It then checks the divider and
 * decimation rate together through CheckMaxRate. All findings are warnings added to the report.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block4D00_4D07_V1 : Block
    {
        /// <summary>
        /// Offsets 0 through 26 fill the 27 bytes passed to the base. The decimation rate minimum
        /// here is 3, not 2.
        /// </summary>
        public Block4D00_4D07_V1()
            : base(0x4D00,
                  0x4D07, 1, 27)
        {
            this.AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Analog/CallingScheme/Set{0}/Name", string.Empty));
            this.AddSetting(new BlockElementUInt8(this, 16, "/Configuration/Settings/Analog/CallingScheme/Set{0}/Divider", 2, 2, 4));
            this.AddSetting(new BlockElementUInt8(this, 17, "/Configuration/Settings/Analog/CallingScheme/Set{0}/DecimationRate", 4, 3, 6));
            this.AddSetting(new BlockElementUInt8(this, 18, "/Configuration/Settings/Analog/CallingScheme/Set{0}/BlockSize", 0x0B, 0x07, 0x0B));
            this.AddSetting(new BlockElementUInt8(this, 19, "/Configuration/Settings/Analog/CallingScheme/Set{0}/FrequenceTolerance", 0x05, 0x01, 100));

            this.AddSetting(new BlockElementUInt8(this, 20, "/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Long/Length", 0x17, 0x01, 200));
            this.AddSetting(new BlockElementUInt8(this, 21, "/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Long/Minimal", 0x14, 0x01, 200));

            // string.Format fills only {1}, producing ".../Set{0}/Tones/Set0/Length" and leaving
            // {0} for the set number that Relation supplies.
            this.AddSetting(new BlockElementUInt8(this, 22, string.Format("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Length", "{0}", 0), 0x05, 0x01, 200));
            this.AddSetting(new BlockElementUInt8(this, 23, string.Format("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Minimal", "{0}", 0), 0x04, 0x01, 200));

            this.AddSetting(new BlockElementUInt8(this, 24, "/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Pause", 0x00, 0x00, 200));

            this.AddSetting(new BlockElementUInt8(this, 25, string.Format("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Length", "{0}", 1), 0x0E, 0x01, 200));
            this.AddSetting(new BlockElementUInt8(this, 26, string.Format("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Minimal", "{0}", 1), 0x0D, 0x01, 200));
        }

        /// <summary>
        /// Validates this block relations.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="storageDefinition">The storage definition.</param>
        /// <param name="report">Any issues shall be added to this report.</param>
        protected override void Relation(Fendemex.ComLibrary.Phoenix.Settings.Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // The set number from RelativeIndex fills {0}, so each check reads this record's set.
            int index = this.RelativeIndex(storageDefinition);

            CheckToneMinimal(configuration, report, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Long/Length", index), Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Long/Minimal", index));
            CheckToneMinimal(configuration, report, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Length", index, 0), Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Minimal", index, 0));
            CheckToneMinimal(configuration, report, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Length", index, 1), Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Minimal", index, 1));

            // The decimation-rate path is passed first and the divider path second, matching the
            // parameter order of CheckMaxRate.
            CheckMaxRate(configuration, report, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/DecimationRate", index), Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Divider", index));
        }

        /// <summary>
        /// A minimum above the length warns on the minimum path with range [1, length]. Equal
        /// values pass, and a failed read on either path adds nothing.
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

        /// <summary>
        /// Reads the byte at each path and warns when their product exceeds 12, reporting 12 as the
        /// limit and the product as the value. Only the product counts: 2 and 6 give 12 and pass,
        /// while 4 and 4 give 16 and warn.
        /// </summary>
        protected void CheckMaxRate(Fendemex.ComLibrary.Phoenix.Settings.Configuration configuration, Report report, string pathDecRate, string pathDivider)
        {
            byte divider;
            Issue err;
            err = configuration.GetByte(pathDecRate, out divider);
            byte decimation = 0;
            err = err ?? configuration.GetByte(pathDivider, out decimation);

            if (err == null && divider * decimation > 12)
            {
                // Both paths get the same warning because either value can be lowered to bring the
                // product down; a failed read adds neither.
                report.Add(new OutOfRangeIssue(
                    Classification.Warning,
                    pathDecRate,
                    12,
                    divider * decimation));

                report.Add(new OutOfRangeIssue(
                    Classification.Warning,
                    pathDivider,
                    12,
                    divider * decimation));
            }

        }
    }
}
