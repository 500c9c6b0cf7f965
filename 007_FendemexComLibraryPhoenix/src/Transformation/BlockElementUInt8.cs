/*
 * Binds a single byte at a fixed offset of a block buffer to a byte configuration entry. The base
 * numeric element does the decode, encode and range work through these overrides. Byte order plays
 * no part here, so the base gets a fixed big-endian value, and the read and write ignore it.
 */
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockElementUInt8 : BlockElementNumeric<byte>
    {
        public BlockElementUInt8(IBlock block, int offset, string path, byte init)
            : this(block, offset, path, init, null)
        {
        }

        public BlockElementUInt8(IBlock block, int offset, string path, byte init, byte min, byte max)
            : this(block, offset, path, init, new byte[] { min, max })
        {
        }

        /// <summary>
        /// The ByteOrder argument only satisfies the base constructor; a single byte reads the same
        /// in either order.
        /// </summary>
        public BlockElementUInt8(IBlock block, int offset, string path, byte init, params byte[] range)
            : base(block, offset, 1, ByteOrder.BigEndian, path, init, range)
        {
        }

        /// <summary>
        /// Offset given as <c>uint</c>; no range values mean no limits.
        /// </summary>
        public BlockElementUInt8(IBlock block, uint offset, string path, byte init, params byte[] range)
            : this(block, (int)offset, path, init, range.Length == 0 ? null : range)
        {
        }

        protected override void UpdateDataSelection(StorageBlock storage, bool selected)
        {
            // Marks the one byte handled and applies the selected flag the base passes in.
            storage.SetHandledData(this.offset, this.count, true);
            storage.SetSelectedData(this.offset, this.count, selected);
        }

        protected override byte ReadFromBuffer(StorageBlock storage)
        {
            return BufferAccess.ReadUInt8(storage.Data, this.offset);
        }

        protected override void WriteToBuffer(StorageBlock storage, byte data)
        {
            BufferAccess.WriteUInt8(data, storage.Data, this.offset);
        }

        protected override Issue ReadFromConfiguration(Configuration configuration, string path, out byte data)
        {
            // Configuration access uses the byte getter and setter, so the value stays within 0 to
            // 255.
            return configuration.GetByte(path, out data);
        }

        protected override void WriteToConfiguration(Configuration configuration, string path, byte data)
        {
            configuration.SetByte(path, data);
        }
    }
}
