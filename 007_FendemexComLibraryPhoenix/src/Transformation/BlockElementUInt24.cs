/*
 * Binds a three-byte unsigned field at a fixed offset of a block buffer to a UInt24 configuration
 * entry. The base numeric element runs decoding, encoding and checks, and calls these overrides to
 * move the value between buffer and configuration in the chosen byte order and to mark the three
 * bytes.
 */
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockElementUInt24 : BlockElementNumeric<UInt24>
    {
        public BlockElementUInt24(IBlock block, int offset, ByteOrder byteOrder, string path, UInt24 init)
            : this(block, offset, byteOrder, path, init, null)
        {
        }

        public BlockElementUInt24(IBlock block, int offset, ByteOrder byteOrder, string path, UInt24 init, UInt24 min, UInt24 max)
            : this(block, offset, byteOrder, path, init, new UInt24[] { min, max })
        {
        }

        /// <summary>
        /// Unlike the UInt16 and UInt32 elements, the range here is a plain array and not params,
        /// so callers pass an array or null explicitly; the init-only constructor passes null.
        /// </summary>
        public BlockElementUInt24(IBlock block, int offset, ByteOrder byteOrder, string path, UInt24 init, UInt24[] range)
            : base(block, offset, 3, byteOrder, path, init, range)
        {
        }

        protected override void UpdateDataSelection(StorageBlock storage, bool selected)
        {
            // Marks all three bytes handled and applies the selected flag to each of them.
            storage.SetHandledData(this.offset, this.count, true);
            storage.SetSelectedData(this.offset, this.count, selected);
        }

        protected override UInt24 ReadFromBuffer(StorageBlock storage)
        {
            // Big-endian: bytes 0x01 0x02 0x03 read as 0x010203, while little-endian reads them as
            // 0x030201.
            if (this.byteOrder == ByteOrder.BigEndian)
            {
                return BufferAccess.ReadUInt24BigEndian(storage.Data, this.offset);
            }
            
            return BufferAccess.ReadUInt24LittleEndian(storage.Data, this.offset);
        }

        protected override void WriteToBuffer(StorageBlock storage, UInt24 data)
        {
            if (this.byteOrder == ByteOrder.BigEndian)
            {
                BufferAccess.WriteUInt24BigEndian(data, storage.Data, this.offset);
            }
            else
            {
                BufferAccess.WriteUInt24LittleEndian(data, storage.Data, this.offset);
            }
        }

        protected override Issue ReadFromConfiguration(Configuration configuration, string path, out UInt24 data)
        {
            return configuration.GetUInt24(path, out data);
        }

        protected override void WriteToConfiguration(Configuration configuration, string path, UInt24 data)
        {
            configuration.SetUInt24(path, data);
        }
    }
}
