/*
 * Binds a four-byte unsigned field at a fixed offset of a block buffer to a UInt32 configuration
 * entry. The base numeric element runs decoding, encoding and checks, and calls these overrides to
 * move the value in the chosen byte order and to mark the four bytes as handled and selected.
 */
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockElementUInt32 : BlockElementNumeric<uint>
    {
        public BlockElementUInt32(IBlock block, int offset, ByteOrder byteOrder, string path, uint init)
            : this(block, offset, byteOrder, path, init, null)
        {
        }

        public BlockElementUInt32(IBlock block, int offset, ByteOrder byteOrder, string path, uint init, uint min, uint max)
            : this(block, offset, byteOrder, path, init, new uint[] { min, max })
        {
        }

        /// <summary>
        /// Count 4 fixes the field width; range is either null, passed by the init-only
        /// constructor, or the two-element min/max array.
        /// </summary>
        public BlockElementUInt32(IBlock block, int offset, ByteOrder byteOrder, string path, uint init, params uint[] range)
            : base(block, offset, 4, byteOrder, path, init, range)
        {
        }

        protected override void UpdateDataSelection(StorageBlock storage, bool selected)
        {
            storage.SetHandledData(this.offset, this.count, true);
            storage.SetSelectedData(this.offset, this.count, selected);
        }

        protected override uint ReadFromBuffer(StorageBlock storage)
        {
            // Bytes 0x01 0x02 0x03 0x04 read as 0x01020304 big-endian and as 0x04030201
            // little-endian.
            if (this.byteOrder == ByteOrder.BigEndian)
            {
                return BufferAccess.ReadUInt32BigEndian(storage.Data, this.offset);
            }

            return BufferAccess.ReadUInt32LittleEndian(storage.Data, this.offset);
        }

        /// <summary>
        /// Writes the same four bytes in the same order that ReadFromBuffer reads them, so a round
        /// trip returns the value unchanged.
        /// </summary>
        protected override void WriteToBuffer(StorageBlock storage, uint data)
        {
            if (this.byteOrder == ByteOrder.BigEndian)
            {
                BufferAccess.WriteUInt32BigEndian(data, storage.Data, this.offset);
            }
            else
            {
                BufferAccess.WriteUInt32LittleEndian(data, storage.Data, this.offset);
            }
        }

        protected override Issue ReadFromConfiguration(Configuration configuration, string path, out uint data)
        {
            return configuration.GetUInt32(path, out data);
        }

        protected override void WriteToConfiguration(Configuration configuration, string path, uint data)
        {
            configuration.SetUInt32(path, data);
        }
    }
}
