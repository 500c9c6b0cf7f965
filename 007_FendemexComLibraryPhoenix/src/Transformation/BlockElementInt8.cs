/*
 * Reads and writes a signed single byte at the element's offset and stores it in the configuration
 * as SByte. The constructors pass either no range, where every value from -128 to 127 passes, or
 * one min/max pair. BlockElementNumeric supplies the encode, decode, default and range-check flow.
 */
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Element for SBYTE values
    /// </summary>
    internal class BlockElementInt8 : BlockElementNumeric<SByte>
    {
        /// <summary>
        /// Without a range every SByte value passes plausibility.
        /// </summary>
        public BlockElementInt8(
            IBlock block, 
            int offset,
            String path, 
            SByte init) : this(block, offset, path, init, null) 
        {

        }

        /// <summary>
        /// Offset given as <c>uint</c>, without a range.
        /// </summary>
        public BlockElementInt8(
            IBlock block,
            uint offset,
            String path,
            SByte init) : this(block, (int)offset, path, init, null)
        {
        }

        /// <summary>
        /// min and max form one pair, and init must lie between them.
        /// </summary>
        public BlockElementInt8(
            IBlock block,
            int offset, 
            String path, 
            SByte init, SByte min, SByte max) : this(block, offset, path, init, new SByte[]{min, max})
        {

        }

        /// <summary>
        /// count is 1, so the BigEndian byte order has no effect, and the buffer accessors here do
        /// not read it.
        /// </summary>
        public BlockElementInt8(
            IBlock block,
            int offset,
            String path,
            SByte init, SByte[] range)
        : base(block, offset, 1, ByteOrder.BigEndian, path, init, range)
        {
        }

        /// <summary>
        /// Only the single byte at offset is marked handled and selected.
        /// </summary>
        protected override void UpdateDataSelection(StorageBlock storage, Boolean selected)
        {
            storage.SetHandledData(offset, count, true);
            storage.SetSelectedData(offset, count, selected);
        }

        /// <summary>
        /// Read as a signed byte, 0xFF gives -1.
        /// </summary>
        protected override SByte ReadFromBuffer(StorageBlock storage)
        {
            return BufferAccess.ReadInt8(storage.Data, offset);
        }

        protected override void WriteToBuffer(StorageBlock storage, SByte data)
        {
            BufferAccess.WriteInt8(data, storage.Data, offset);
        }

        protected override Issue ReadFromConfiguration(Configuration configuration, String path, out SByte data)
        {
            return configuration.GetSByte(path, out data);
        }

        protected override void WriteToConfiguration(Configuration configuration, String path, SByte data)
        {
            configuration.SetSByte(path, data);
        }
    }
}
