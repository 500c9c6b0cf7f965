/*
 * Provides the shared logic for fixed-size numeric elements. Subclasses supply only the typed
 * buffer and configuration accessors plus the span marking. Decode copies buffer to configuration,
 * and Encode copies configuration to buffer with init as fallback. Plausibility reports read
 * issues or an out-of-range error, and Default fills in init. Allowed values are an optional flat
 * array of inclusive min/max pairs, and a value is valid if it falls in any one pair.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Base class for all numeric block elements 
    /// </summary>
    internal abstract class BlockElementNumeric<T> : BlockElement where T : IComparable
    {
        readonly protected ByteOrder byteOrder;
        readonly protected T init;
        /// <summary>
        /// A flat array of inclusive min/max pairs, e.g. {0, 7, 255, 255}. null means no
        /// restriction.
        /// </summary>
        readonly protected T[] range;

        public override String RangeDescription
        {
            get
            {
                if (range != null)
                {
                    String result = "";
                    // Walks the array pair by pair, so {0, 7, 255, 255} becomes "0-7, 255-255".
                    for (Int32 index = 0; index + 2 <= range.Length; index += 2)
                    {
                        if (result.Length > 0)
                        {
                            result += ", ";
                        }
                        result += range[index] + "-" + range[index + 1];
                    }
                    return result;
                }
                return "";
            }
        }

        public override string DefaultDescription
        {
            get
            {
                return init.ToString();
            }
        }

        protected BlockElementNumeric(
            IBlock block,
            int offset, int count,
            ByteOrder byteOrder,
            String path,
            T init,
            T[] range) : base(block, offset, count, path)
        {
            this.byteOrder = byteOrder;
            this.init = init;
            this.range = range;

            // A null range skips all checks, but an empty array leaves isInitValueInRange false
            // and throws.
            if (range != null)
            {
                // An odd length would leave a min without its max, which the pair loop below would
                // then read past.
                if (range.Length % 2 != 0)
                {
                    throw new BlockElementInvalidException("Range array must have an even length in '" + path + "'");
                }

                Boolean isInitValueInRange = false;
                Int32 index = 0;
                while (index < range.Length)
                {
                    T min = range[index++], max = range[index++];

                    if (min.CompareTo(max) > 0)
                    {
                        throw new BlockElementInvalidException("Min parameter must be lower or equal to max parameter in '" + path + "'");
                    }

                    // init only needs to fit one pair. With {0, 7, 255, 255}, init 255 passes
                    // through the second pair.
                    if (min.CompareTo(init) <= 0 && max.CompareTo(init) >= 0)
                    {
                        isInitValueInRange = true;
                    }
                }

                // Rejecting an out-of-range init at construction keeps Default and the Encode
                // fallback from ever writing a value that Plausibility would flag.
                if (!isInitValueInRange)
                {
                    throw new BlockElementInvalidException("Init parameter for '" + path + "' is not within range");
                }
            }
        }

        protected abstract void UpdateDataSelection(StorageBlock storage, Boolean selected);

        protected abstract T ReadFromBuffer(StorageBlock storage);

        protected abstract void WriteToBuffer(StorageBlock storage, T data);

        protected abstract Issue ReadFromConfiguration(Configuration configuration, String path, out T data);

        protected abstract void WriteToConfiguration(Configuration configuration, String path, T data);

        public override void Decode(StorageBlock storage, Configuration configuration)
        {
            T data = ReadFromBuffer(storage);
            // The path gets the instance index of the storage block being decoded, so each block
            // in an id range writes its own value.
            WriteToConfiguration(configuration, BuildAbsolutePath(storage.Definition), data);
        }

        public override Boolean Encode(Configuration configuration, StorageBlock storage)
        {
            T data;
            Boolean selected = true;
            // A non-null Issue from the read makes the element write init and report it as not
            // selected. The return value tells the caller which case happened.
            if (ReadFromConfiguration(configuration, BuildAbsolutePath(storage.Definition), out data) != null)
            {
                data = this.init;
                selected = false;
            }
            WriteToBuffer(storage, data);
            // Marking must follow the write, because the handled/selected state describes the
            // bytes just placed.
            UpdateDataSelection(storage, selected);
            return selected;
        }

        public override void Plausibility(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            String absolutePath = BuildAbsolutePath(storageDefinition);
            T value;
            // A value that cannot be read is reported with its own issue and gets no range check.
            Issue issue = ReadFromConfiguration(configuration, absolutePath, out value);
            if (issue != null)
            {
                report.Add(issue);
            }
            else
            {
                if (!InRange(value))
                {
                    // An out-of-range value is always classified as an error and carries the full
                    // range for the message.
                    report.Add(new OutOfRangeIssue(Classification.Error, absolutePath, range, value));
                }
            }
        }

        public override void Default(Configuration configuration, StorageBlockDefinition storageDefinition, Boolean overwrite)
        {
            String absolutePath = BuildAbsolutePath(storageDefinition);

            // An existing value survives unless overwrite is set, so repeated defaulting keeps
            // user settings.
            if (overwrite || !configuration.Exists(absolutePath))
            {
                WriteToConfiguration(configuration, absolutePath, init);
            }
        }


        private Boolean InRange(T value)
        {
            // With no range array every value is accepted.
            if (range == null)
            {
                return true;
            }

            Boolean result = false;
            Int32 index = 0;
            while (index < range.Length)
            {
                T min = range[index++], max = range[index++];

                // Bounds are inclusive, and any matching pair suffices. For example, with {0, 7,
                // 255, 255}, 7 and 255 pass while 8 fails.
                if (min.CompareTo(value) <= 0 && max.CompareTo(value) >= 0)
                {
                    result = true;
                }
            }
            return result;
        }
    }
}
