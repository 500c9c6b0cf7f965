/*
 * Reads and writes a signed 32-bit value over four bytes at the element's offset, in the byte
 * order given at construction, and stores it in the configuration as Int32. The constructors
 * without an array pass null, which leaves every value in range, or a single min/max pair.
 * Encoding, decoding, defaults and range checks come from BlockElementNumeric.
 */
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Element for INT32 values
    /// </summary>
    internal class BlockElementInt32 : BlockElementNumeric<Int32>
    {
        public BlockElementInt32(
            IBlock block,
            int offset, ByteOrder byteOrder,
            String path,
            Int32 init): this(block, offset, byteOrder, path, init, null)
        {

        }

        /// <summary>
        /// min and max form one pair, and init outside it throws BlockElementInvalidException.
        /// </summary>
        public BlockElementInt32(
            IBlock block,
            int offset, ByteOrder byteOrder,
            String path,
            Int32 init, Int32 min, Int32 max) : this(block, offset, byteOrder, path, init, new Int32[] { min, max })
        {

        }

        /// <summary>
        /// count is fixed to 4, so the value spans offset to offset + 3.
        /// </summary>
        public BlockElementInt32(
            IBlock block, 
            int offset, ByteOrder byteOrder,
            String path, 
            Int32 init, Int32[] range)
        : base(block, offset, 4, byteOrder, path, init, range)
        {
        }

        /// <summary>
        /// All four bytes are marked handled, and selected reports whether the configured value or
        /// init was written.
        /// </summary>
        protected override void UpdateDataSelection(StorageBlock storage, Boolean selected)
        {
            storage.SetHandledData(offset, count, true);
            storage.SetSelectedData(offset, count, selected);
        }

        protected override Int32 ReadFromBuffer(StorageBlock storage)
        {
            // For bytes 0x00 0x00 0x01 0x00, big-endian gives 256 and little-endian gives 65536.
            if (byteOrder == ByteOrder.BigEndian)
            {
                return BufferAccess.ReadInt32BigEndian(storage.Data, offset);
            }
            return BufferAccess.ReadInt32LittleEndian(storage.Data, offset);
        }

        protected override void WriteToBuffer(StorageBlock storage, Int32 data)
        {
            if (byteOrder == ByteOrder.BigEndian)
            {
                BufferAccess.WriteInt32BigEndian(data, storage.Data, offset);
            }
            else
            {
                BufferAccess.WriteInt32LittleEndian(data, storage.Data, offset);
            }
        }

        protected override Issue ReadFromConfiguration(Configuration configuration, String path, out Int32 data)
        {
            return configuration.GetInt32(path, out data);
        }

        protected override void WriteToConfiguration(Configuration configuration, String path, Int32 data)
        {
            configuration.SetInt32(path, data);
        }
    }
}
