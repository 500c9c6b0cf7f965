/*
 * Binds a two-byte unsigned field at a fixed offset of a block buffer to a UInt16 configuration
 * entry, in big- or little-endian order. The base numeric element drives decoding, encoding and
 * range handling. It calls the overrides here to read and write the buffer and the configuration,
 * and to mark the two bytes as handled and selected.
 */
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockElementUInt16 : BlockElementNumeric<ushort>
    {
        public BlockElementUInt16(IBlock block, int offset, ByteOrder byteOrder, string path, ushort init)
            : this(block, offset, byteOrder, path, init, null)
        {
        }

        /// <summary>
        /// Min and max reach the base as a two-element range array.
        /// </summary>
        public BlockElementUInt16(IBlock block, int offset, ByteOrder byteOrder, string path, ushort init, ushort min, ushort max)
            : this(block, offset, byteOrder, path, init, new ushort[] { min, max })
        {
        }

        public BlockElementUInt16(IBlock block, int offset, ByteOrder byteOrder, string path, ushort init, params ushort[] range)
            : base(block, offset, 2, byteOrder, path, init, range)
        {
        }

        /// <summary>
        /// Without init the default is 0, with no limits.
        /// </summary>
        public BlockElementUInt16(IBlock block, int offset, ByteOrder byteOrder, string path)
            : this(block, offset, byteOrder, path, 0)
        {
        }

        /// <summary>
        /// Offset given as <c>uint</c>; no range values mean no limits.
        /// </summary>
        public BlockElementUInt16(IBlock block, uint offset, ByteOrder byteOrder, string path, ushort init, params ushort[] range)
            : this(block, (int)offset, byteOrder, path, init, range.Length == 0 ? null : range)
        {
        }

        protected override void UpdateDataSelection(StorageBlock storage, bool selected)
        {
            // Both bytes are always marked handled; the selected flag the base passes in is
            // applied to both alike.
            storage.SetHandledData(this.offset, this.count, true);
            storage.SetSelectedData(this.offset, this.count, selected);
        }

        protected override ushort ReadFromBuffer(StorageBlock storage)
        {
            // Big-endian puts the high byte first: bytes 0x12 0x34 read as 0x1234 here and as
            // 0x3412 in little-endian order.
            if (this.byteOrder == ByteOrder.BigEndian)
            {
                return BufferAccess.ReadUInt16BigEndian(storage.Data, this.offset);
            }

            return BufferAccess.ReadUInt16LittleEndian(storage.Data, this.offset);
        }

        protected override void WriteToBuffer(StorageBlock storage, ushort data)
        {
            if (this.byteOrder == ByteOrder.BigEndian)
            {
                BufferAccess.WriteUInt16BigEndian(data, storage.Data, this.offset);
            }
            else
            {
                BufferAccess.WriteUInt16LittleEndian(data, storage.Data, this.offset);
            }
        }

        protected override Issue ReadFromConfiguration(Configuration configuration, string path, out ushort data)
        {
            // Passes the configuration's issue straight through, so the base decides what a failed
            // read means.
            return configuration.GetUInt16(path, out data);
        }

        protected override void WriteToConfiguration(Configuration configuration, string path, ushort data)
        {
            configuration.SetUInt16(path, data);
        }
    }
}
