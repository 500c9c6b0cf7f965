/*
 * Reads and writes a signed 16-bit value over two bytes at the element's offset, in the byte order
 * given at construction, and stores it in the configuration as Int16. All constructors funnel into
 * the one taking a range array. Passing null there means every value is in range, while a min/max
 * pair becomes a two-entry range checked by BlockElementNumeric.
 */
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Element for INT16 values
    /// </summary>
    internal class BlockElementInt16 : BlockElementNumeric<Int16>
    {
        /// <summary>
        /// Without a range every Int16 value passes the plausibility check.
        /// </summary>
        public BlockElementInt16(
            IBlock block,
            int offset, ByteOrder byteOrder,
            String path,
            Int16 init) : this(block, offset, byteOrder, path, init, null)
        {

        }

        /// <summary>
        /// Offset given as <c>uint</c>, without a range.
        /// </summary>
        public BlockElementInt16(
            IBlock block,
            uint offset, ByteOrder byteOrder,
            String path,
            Int16 init) : this(block, (int)offset, byteOrder, path, init, null)
        {
        }

        /// <summary>
        /// min and max become one pair, and init must lie between them or the base constructor
        /// throws.
        /// </summary>
        public BlockElementInt16(
            IBlock block, 
            int offset, ByteOrder byteOrder,
            String path, 
            Int16 init, Int16 min, Int16 max) : this(block, offset, byteOrder, path, init, new Int16[] { min, max })
        {

        }

        /// <summary>
        /// count is fixed to 2. A non-null range must hold min/max pairs and contain init.
        /// </summary>
        public BlockElementInt16(
            IBlock block,
            int offset, ByteOrder byteOrder,
            String path,
            Int16 init, Int16[] range)
        : base(block, offset, 2, byteOrder, path, init, range)
        {
        }

        /// <summary>
        /// Both bytes are marked handled. selected is false when Encode fell back to init instead
        /// of a configured value.
        /// </summary>
        protected override void UpdateDataSelection(StorageBlock storage, Boolean selected)
        {
            storage.SetHandledData(offset, count, true);
            storage.SetSelectedData(offset, count, selected);
        }

        protected override Int16 ReadFromBuffer(StorageBlock storage)
        {
            // Big-endian puts the high byte first, so bytes 0x01 0x02 read as 258, and
            // little-endian reads them as 513.
            if (byteOrder == ByteOrder.BigEndian)
            {
                return BufferAccess.ReadInt16BigEndian(storage.Data, offset);
            }
            return BufferAccess.ReadInt16LittleEndian(storage.Data, offset);
        }

        protected override void WriteToBuffer(StorageBlock storage, Int16 data)
        {
            if (byteOrder == ByteOrder.BigEndian)
            {
                BufferAccess.WriteInt16BigEndian(data, storage.Data, offset);
            }
            else
            {
                BufferAccess.WriteInt16LittleEndian(data, storage.Data, offset);
            }
        }

        /// <summary>
        /// A non-null Issue makes Encode use init and makes Plausibility add that issue to the
        /// report.
        /// </summary>
        protected override Issue ReadFromConfiguration(Configuration configuration, String path, out Int16 data)
        {
            return configuration.GetInt16(path, out data);
        }

        protected override void WriteToConfiguration(Configuration configuration, String path, Int16 data)
        {
            configuration.SetInt16(path, data);
        }
    }
}
