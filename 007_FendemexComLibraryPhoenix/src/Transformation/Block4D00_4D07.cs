/*
 * Maps two versions of a fixed byte layout, for records 0x4d00 to 0x4d07, onto configuration paths
 * whose "Set{0}" slot is later filled with the record's index. It also adds cross-field warnings
 * that limits on single values cannot express. Each constructor registers its elements in offset
 * order through AddSetting. The overridden Relation then gets the index from the storage
 * definition, reads values back by path and appends issues to the report. Relation never writes to
 * the configuration; it only adds Warning-class issues.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Version 3 layout: a 16-byte name string and two single-byte settings, then the long tone's
    /// length and minimal, then set 0's pair, a pause byte and set 1's pair. It ends at offset 24,
    /// which matches the 25 passed to the base constructor.
    /// </summary>
    internal class Block4D00_4D07_V3 : Block
    {
        public Block4D00_4D07_V3()
            : base(0x4d00, 0x4d07, 3, 25)
        {
            AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Analog/CallingScheme/Set{0}/Name"));
            AddSetting(new BlockElementUInt8 (this, 16, "/Configuration/Settings/Analog/CallingScheme/Set{0}/BlockSize",                      11, 7, 11));
            AddSetting(new BlockElementUInt8 (this, 17, "/Configuration/Settings/Analog/CallingScheme/Set{0}/FrequenceTolerance",             5, 1, 100));
            AddSetting(new BlockElementUInt8 (this, 18, "/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Long/Length",               23, 1, 200));
            AddSetting(new BlockElementUInt8 (this, 19, "/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Long/Minimal",              20, 1, 200));
            // string.Format is handed the literal "{0}" for its first slot, so only {1} is
            // replaced. This call yields ".../Set{0}/Tones/Set0/Length", leaving the record
            // placeholder in place for later formatting.
            AddSetting(new BlockElementUInt8 (this, 20, string.Format("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Length", "{0}", 0), 5, 1, 200));
            AddSetting(new BlockElementUInt8 (this, 21, string.Format("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Minimal", "{0}", 0), 4, 1, 200));
            // The pause byte at offset 22 sits between the two numbered tone pairs, and Relation
            // does not compare it with any other value.
            AddSetting(new BlockElementUInt8 (this, 22, "/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Pause",                  0, 0, 200));
            AddSetting(new BlockElementUInt8 (this, 23, string.Format("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Length", "{0}", 1), 14, 1, 200));
            AddSetting(new BlockElementUInt8 (this, 24, string.Format("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Minimal", "{0}", 1), 13, 1, 200));
        }

        /// <summary>
        /// Checks the long tone, then tone sets 0 and 1, each with paths built for this record's
        /// index; if RelativeIndex returns 2, the paths read ".../Set2/...".
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            int relativeIndex = RelativeIndex(storageDefinition);

            CheckToneMinimal(configuration, report, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Long/Length", relativeIndex), Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Long/Minimal", relativeIndex));
            CheckToneMinimal(configuration, report, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Length", relativeIndex, 0), Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Minimal", relativeIndex, 0));
            CheckToneMinimal(configuration, report, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Length", relativeIndex, 1), Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Minimal", relativeIndex, 1));
        }

        /// <summary>
        /// Warns when a tone's minimal value is greater than its length. The comparison runs only
        /// when both GetByte calls return null. Because &amp;&amp; short-circuits, a first read
        /// that doesn't return null skips the second read and adds no issue. The warning goes on
        /// the minimal path with the range {1, length} and the offending value: length 5 with
        /// minimal 6 warns with 1..5 and 6, while equal values pass.
        /// </summary>
        protected void CheckToneMinimal(Configuration configuration, Report report, string pathTone, string pathMinimal)
        {
            byte toneLength;
            byte toneMinimal;

            if (configuration.GetByte(pathTone, out toneLength) == null &&
                configuration.GetByte(pathMinimal, out toneMinimal) == null &&
                toneMinimal > toneLength)
            {
                report.Add(new OutOfRangeIssue(Classification.Warning, pathMinimal, new byte[] { 1, toneLength }, toneMinimal));
            }
        }
    }

    /// <summary>
    /// Version 4 layout, 64 bytes: the name and two single-byte settings as in version 3, a
    /// big-endian 16-bit overlap at 18–19, six tone lengths at 20–25, six minimal values at 26–31,
    /// and sixteen big-endian 16-bit frequencies at 32–63. The long tone and pause entries of
    /// version 3 have no place here.
    /// </summary>
    internal class Block4D00_4D07_V4 : Block
    {
        public Block4D00_4D07_V4()
            : base(0x4d00, 0x4d07, 4, 64)
        {
            AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Analog/CallingScheme/Set{0}/Name"));
            AddSetting(new BlockElementUInt8 (this, 16, "/Configuration/Settings/Analog/CallingScheme/Set{0}/BlockSize", 11, 7, 11));
            AddSetting(new BlockElementUInt8 (this, 17, "/Configuration/Settings/Analog/CallingScheme/Set{0}/FrequenceTolerance", 21, 1, 100));

            // Big-endian means the high byte is at offset 18 and the low byte at 19;
            // CheckFftOverlap reads this value back with GetUInt16.
            AddSetting(new BlockElementUInt16(this, 18, ByteOrder.BigEndian, "/Configuration/Settings/Analog/CallingScheme/Set{0}/FftOverlap", 0x0b0, 0, 2047));

            // Lengths and minimals are stored in two separate runs, not interleaved: set 2's
            // length is at offset 22 and its minimal at 28, six bytes apart.
            for (int set = 0; set < 6; set++)
            {
                AddSetting(new BlockElementUInt8(this, 20 + set, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Length", "{0}", set), 2, 1, 100));
                AddSetting(new BlockElementUInt8(this, 26 + set, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Minimal", "{0}", set), 1, 1, 100));
            }

            // Path gets the same "{0}"-then-index arguments that version 3 passes to
            // string.Format. Each frequency's offset is 32 plus twice its position in this list:
            // index 0 is at 32, index 9 at 50, and the letter-named entries fill 52 to 62.
            AddSetting(new BlockElementUInt16(this, 32, ByteOrder.BigEndian, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 0), 0x5dc0, 1000, 48000));
            AddSetting(new BlockElementUInt16(this, 34, ByteOrder.BigEndian, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 1), 0x2968, 1000, 48000));
            AddSetting(new BlockElementUInt16(this, 36, ByteOrder.BigEndian, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 2), 0x2d50, 1000, 48000));
            AddSetting(new BlockElementUInt16(this, 38, ByteOrder.BigEndian, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 3), 0x319c, 1000, 48000));
            AddSetting(new BlockElementUInt16(this, 40, ByteOrder.BigEndian, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 4), 0x36b0, 1000, 48000));
            AddSetting(new BlockElementUInt16(this, 42, ByteOrder.BigEndian, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 5), 0x3bc4, 1000, 48000));
            AddSetting(new BlockElementUInt16(this, 44, ByteOrder.BigEndian, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 6), 0x413c, 1000, 48000));
            AddSetting(new BlockElementUInt16(this, 46, ByteOrder.BigEndian, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 7), 0x477c, 1000, 48000));
            AddSetting(new BlockElementUInt16(this, 48, ByteOrder.BigEndian, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 8), 0x4e20, 1000, 48000));
            AddSetting(new BlockElementUInt16(this, 50, ByteOrder.BigEndian, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", 9), 0x55f0, 1000, 48000));
            AddSetting(new BlockElementUInt16(this, 52, ByteOrder.BigEndian, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", "AG"), 0x6d60, 1000, 48000));
            AddSetting(new BlockElementUInt16(this, 54, ByteOrder.BigEndian, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", "B"), 0x1fa4, 1000, 48000));
            AddSetting(new BlockElementUInt16(this, 56, ByteOrder.BigEndian, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", "C"), 0x25e4, 1000, 48000));
            AddSetting(new BlockElementUInt16(this, 58, ByteOrder.BigEndian, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", "D"), 0x2292, 1000, 48000));
            AddSetting(new BlockElementUInt16(this, 60, ByteOrder.BigEndian, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", "ER"), 0x6590, 1000, 48000));
            AddSetting(new BlockElementUInt16(this, 62, ByteOrder.BigEndian, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Frequency{1}", "{0}", "F"), 0x1a90, 1000, 48000));
        }

        /// <summary>
        /// Runs the minimal-versus-length check for all six tone sets, then the rate/divider
        /// product check and the overlap-versus-block-size check, all at this record's index.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            int relativeIndex = RelativeIndex(storageDefinition);

            for (int set = 0; set < 6; set++)
            {
                CheckToneMinimal(configuration, report, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Length", relativeIndex, set),
                                                        Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Tones/Set{1}/Minimal", relativeIndex, set));

            }
            CheckMaxRate(configuration, report, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/DecimationRate", relativeIndex),
                                                Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/Divider", relativeIndex));

            CheckFftOverlap(configuration, report, Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/BlockSize", relativeIndex),
                                                    Path("/Configuration/Settings/Analog/CallingScheme/Set{0}/FftOverlap", relativeIndex));
        }

        protected void CheckToneMinimal(Configuration configuration, Report report, string pathTone, string pathMinimal)
        {
            byte toneLength;
            byte toneMinimal;

            if (configuration.GetByte(pathTone, out toneLength) == null &&
                configuration.GetByte(pathMinimal, out toneMinimal) == null &&
                toneMinimal > toneLength)
            {
                report.Add(new OutOfRangeIssue(Classification.Warning, pathMinimal, new byte[] { 1, toneLength }, toneMinimal));
            }
        }

        /// <summary>
        /// Warns when decimation rate times divider is greater than 12; both bytes are promoted to
        /// int before multiplying, so the product cannot wrap. A violation adds two warnings, one
        /// per path, each carrying the limit 12 and the product. Rate 4 with divider 4 gives 16 and
        /// two issues; 3 and 4 give exactly 12 and none.
        /// </summary>
        protected void CheckMaxRate(Configuration configuration, Report report, string pathDecRate, string pathDivider)
        {
            byte decRate;
            byte divider;
            if (configuration.GetByte(pathDecRate, out decRate) == null &&
                configuration.GetByte(pathDivider, out divider) == null &&
                decRate * divider>12)
            {
                report.Add(new OutOfRangeIssue(Classification.Warning, pathDecRate, 12, decRate*divider));
                report.Add(new OutOfRangeIssue(Classification.Warning, pathDivider, 12, decRate * divider));
            }
        }

        /// <summary>
        /// Compares the overlap with n = 2^BlockSize, so BlockSize 7 gives 128 and 11 gives 2048.
        /// An overlap of n or more warns with the pair (n, overlap). Separately, when n is 2048 any
        /// nonzero overlap adds a NotSupportedIssue naming both paths. For example, BlockSize 10
        /// with overlap 1024 hits only the first check, and BlockSize 11 with overlap 100 only the
        /// second.
        /// </summary>
        protected void CheckFftOverlap(Configuration configuration, Report report, string pathFftBlockSize, string pathFftOverlap)
        {
            byte fftBlockSize;
            ushort fftOverlap;
            if (configuration.GetByte(pathFftBlockSize, out fftBlockSize) == null &&
                configuration.GetUInt16(pathFftOverlap, out fftOverlap) == null)
            {
                // Math.Pow works in double, but for small exponents such as 7 to 11 the result is
                // an exact power of two, so the int cast loses nothing.
                int n=(int)System.Math.Pow(2, fftBlockSize);
                if(fftOverlap >= n)
                {
                    report.Add(new OutOfRangeIssue(Classification.Warning, pathFftOverlap, new System.ValueTuple<int, ushort>(n, fftOverlap), fftOverlap));
                }
                if (n==2048 && fftOverlap>0)
                {
                    report.Add(new NotSupportedIssue(Classification.Warning, pathFftOverlap, pathFftBlockSize,fftOverlap));
                }
            }
        }
    }
}
