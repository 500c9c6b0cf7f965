/*
 * Base for the 920-series blocks, adding two plausibility helpers that derived Relation methods
 * call to report out-of-range bytes as errors. Each helper reads one byte from the configuration
 * and adds nothing when that read does not return null.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Tools;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal abstract class Block920X : Block
    {
        protected Block920X(int id, int version, int size) : base(id, version, size) { }
        protected Block920X(int idLowest, int idHighest, int version, int size) : base(idLowest, idHighest, version, size) { }

        /// <summary>
        /// The bounds are inclusive, so a value equal to minValue or maxValue passes. The reported
        /// issue carries the pair {minValue, maxValue} and the value that was read.
        /// </summary>
        protected static void PlausibilityCountdown(Configuration configuration, Report report, string path, byte minValue, byte maxValue)
        {
            byte value;
            if (configuration.GetByte(path, out value) == null)
            {
                if (value > maxValue || value < minValue)
                {
                    report.Add(new OutOfRangeIssue(Classification.Error, path, new byte[] { minValue, maxValue }, value));
                }
            }
        }

        /// <summary>
        /// Reuses the range issue with both bounds set to requiredMode, so any other value fails.
        /// </summary>
        protected static void PlausibilitySiren(Configuration configuration, Report report, string path, byte requiredMode)
        {
            byte value;
            if (configuration.GetByte(path, out value) == null)
            {
                if (value != requiredMode)
                {
                    report.Add(new OutOfRangeIssue(Classification.Error, path, new byte[] { requiredMode, requiredMode }, value));
                }
            }
        }
    }
}
