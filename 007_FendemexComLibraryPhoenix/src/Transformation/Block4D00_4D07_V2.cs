/*
 * Describes the 66-byte calling-scheme record for each set: the name, divider, decimation rate,
 * FFT block size and overlap, six tone length and minimum pairs, and sixteen big-endian tone
 * frequencies. Paths carry {0} for the set number, plus a loop index or a letter code for the tone
 * slot. Relation works out the set number and runs three helpers: CheckToneMinimal on each tone
 * pair, CheckMaxRate on the divider and decimation rate, and CheckFftOverlap on the block size and
 * overlap. Each helper reads its values from the configuration and only adds warnings.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block4D00_4D07_V2 : Block
    {
        /// <summary>
        /// Offsets 0 through 65 fill the 66 bytes, since the last frequency at offset 64 takes
        /// bytes 64 and 65.
        /// </summary>
        public Block4D00_4D07_V2()
            : base(0x4D00,
                  0x4D07, 2, 66)
        {
            this.AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Analog/CallingScheme/Set{0}/Name", string.Empty));
            this.AddSetting(new BlockElementUInt8(this, 16, "/Configuration/Settings/Analog/CallingScheme/Set{0}/Divider", 2, 2, 4));
            this.AddSetting(new BlockElementUInt8(this, 17, "/Configuration/Settings/Analog/CallingScheme/Set{0}/DecimationRate", 4, 3, 6));
            // The block size is stored as a power-of-two exponent, which CheckFftOverlap expands.
            // The range 7 to 11 means a size of 128 to 2048, and the default 9 means 512.
            this.AddSetting(new BlockElementUInt8(this, 18, "/Configuration/Settings/Analog/CallingScheme/Set{0}/BlockSize", 0x09, 0x07, 0x0B));
            this.AddSetting(new BlockElementUInt8(this, 19, "/Configuration/Settings/Analog/CallingScheme/Set{0}/FrequenceTolerance", 0x15, 0x01, 100));
            // The default overlap of 176 is below the 512 given by the default block size, so the
            // defaults pass CheckFftOverlap.
            this.AddSetting(new BlockElementUInt16(this, 20, ByteOrder.BigEndian, "/Configuration/Settings/Analog/CallingScheme/Set{0}/FftOverlap", 176, 0, 2047));

            // Lengths occupy offsets 22 to 27 and minimums 28 to 33, so each pair is split six
            // bytes apart; i = 2 puts the length at 24 and the minimum at 30.
            for (int i = 0; i < 6; i++)
            {
                // The literal "{0}" passed for the first slot keeps the set placeholder in the
                // path, in the shape Relation later fills with index and i.
                this.AddSetting(new BlockElementUInt8(this, 22 + i, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Length", "{0}", i), 0x02, 0x01, 100));
                this.AddSetting(new BlockElementUInt8(this, 28 + i, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Minimal", "{0}", i), 0x01, 0x01, 100));
            }

            // Sixteen frequencies follow at the even offsets 34 through 64: ten numbered 0 to 9
            // and six with letter codes, each a two-byte big-endian value within 1000 to 48000.
            this.AddSetting(new BlockElementUInt16(this, 34, ByteOrder.BigEndian, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 0), 24000, 1000, 48000));
            this.AddSetting(new BlockElementUInt16(this, 36, ByteOrder.BigEndian, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 1), 10600, 1000, 48000));
            this.AddSetting(new BlockElementUInt16(this, 38, ByteOrder.BigEndian, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 2), 11600, 1000, 48000));
            this.AddSetting(new BlockElementUInt16(this, 40, ByteOrder.BigEndian, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 3), 12700, 1000, 48000));
            this.AddSetting(new BlockElementUInt16(this, 42, ByteOrder.BigEndian, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 4), 14000, 1000, 48000));
            this.AddSetting(new BlockElementUInt16(this, 44, ByteOrder.BigEndian, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 5), 15300, 1000, 48000));
            this.AddSetting(new BlockElementUInt16(this, 46, ByteOrder.BigEndian, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 6), 16700, 1000, 48000));
            this.AddSetting(new BlockElementUInt16(this, 48, ByteOrder.BigEndian, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 7), 18300, 1000, 48000));
            this.AddSetting(new BlockElementUInt16(this, 50, ByteOrder.BigEndian, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 8), 20000, 1000, 48000));
            this.AddSetting(new BlockElementUInt16(this, 52, ByteOrder.BigEndian, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 9), 22000, 1000, 48000));
            this.AddSetting(new BlockElementUInt16(this, 54, ByteOrder.BigEndian, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", "AG"), 28000, 1000, 48000));
            this.AddSetting(new BlockElementUInt16(this, 56, ByteOrder.BigEndian, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", "B"), 8100, 1000, 48000));
            this.AddSetting(new BlockElementUInt16(this, 58, ByteOrder.BigEndian, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", "C"), 9700, 1000, 48000));
            this.AddSetting(new BlockElementUInt16(this, 60, ByteOrder.BigEndian, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", "D"), 8850, 1000, 48000));
            this.AddSetting(new BlockElementUInt16(this, 62, ByteOrder.BigEndian, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", "ER"), 26000, 1000, 48000));
            this.AddSetting(new BlockElementUInt16(this, 64, ByteOrder.BigEndian, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", "F"), 6800, 1000, 48000));
        }

        protected override void Relation(Fendemex.ComLibrary.Phoenix.Settings.Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // The set number fills {0} in each path, so every helper reads this record's set.
            int index = this.RelativeIndex(storageDefinition);

            for (int i = 0; i < 6; i++)
            {
                // Each pair is read independently, so a failed read on one pair still lets the
                // others be checked.
                CheckToneMinimal(configuration, report, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Length", index, i), Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Minimal", index, i));
            }

            // Path order matches the CheckMaxRate parameters, with the decimation rate first and
            // the divider second.
            CheckMaxRate(configuration, report, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/DecimationRate", index), Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Divider", index));
            CheckFftOverlap(configuration, report, Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/BlockSize", index), Block.Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/FftOverlap", index));
        }

        /// <summary>
        /// A minimum above the length warns on the minimum path with range [1, length]; for
        /// example, length 2 and minimum 3 give [1, 2]. Equal values pass.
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
        /// Warns on both paths when the product of the two bytes exceeds 12, with 12 as the limit
        /// and the product as the value. Within the element ranges of 2 to 4 and 3 to 6, 2 and 6 or
        /// 3 and 4 pass, while 4 and 4 gives 16 and warns. A failed read adds nothing.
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

        /// <summary>
        /// Reads the block-size exponent and then the overlap. The ?? skips the overlap read after
        /// a failure, and both checks run only when both reads succeed.
        /// </summary>
        protected void CheckFftOverlap(Fendemex.ComLibrary.Phoenix.Settings.Configuration configuration, Report report, string pathFftBlockSize, string pathFftOverlap)
        {
            byte fftBlockSizeRaw;
            Issue err;
            err = configuration.GetByte(pathFftBlockSize, out fftBlockSizeRaw);
            ushort fftOverlapRaw = 0;
            err = err ?? configuration.GetUInt16(pathFftOverlap, out fftOverlapRaw);

            if (err == null)
            {
                // Math.Pow returns a double that is cast to int, so raw 9 gives 512 and raw 11
                // gives 2048.
                int fftBlockSize = (int)System.Math.Pow(2, fftBlockSizeRaw);

                // An overlap equal to the block size already warns: with size 512, an overlap of
                // 512 warns and 511 passes. The range is passed as an anonymous object holding
                // both numbers rather than as a bounds array.
                if (fftOverlapRaw >= fftBlockSize)
                {
                    report.Add(new OutOfRangeIssue(Classification.Warning,
                        pathFftOverlap,
                        new { fftBlockSize, fftOverlapRaw },
                        fftOverlapRaw));
                }

                // This test is independent of the previous one, so both can fire. With raw size
                // 11, giving 2048, even an overlap of 1 is reported as not supported, naming both
                // the overlap and block-size paths.
                if (fftBlockSize == 2048 && fftOverlapRaw > 0)
                {
                    report.Add(new NotSupportedIssue(Classification.Warning, pathFftOverlap, pathFftBlockSize, fftOverlapRaw));
                }
            }
        }
    }
}
