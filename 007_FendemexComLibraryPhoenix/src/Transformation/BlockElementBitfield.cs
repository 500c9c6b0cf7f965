using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Element for handling bitfields
    /// </summary>
    /// <remarks>
    /// One bitfield will always allocate one byte within a block offset. The value will be a
    /// byte too. Besides of the data block offset a bit shift and a bit field count need to be
    /// specified to extract or manipulate correct bits. For example bits 4 and 5 would be 
    /// specified by 4 and 2.
    /// </remarks>
    internal class BlockElementBitfield : BlockElementNumeric<Byte>
    {
        /// <summary>
        /// Bit position of the least significant bit of the field.
        /// </summary>
        readonly Int32 bitShift;
        readonly Int32 bitCount;

        public BlockElementBitfield(
            IBlock block,
            int offset, int bitShift, int bitCount,
            String path,
            Byte init) : this(block, offset, bitShift, bitCount, path, init, 0, (Byte)(Math.Pow(2, bitCount) - 1))
        {
        }

        /// <summary>
        /// Without init the default is 0, over the full range of the bits.
        /// </summary>
        public BlockElementBitfield(
            IBlock block,
            int offset, int bitShift, int bitCount,
            String path) : this(block, offset, bitShift, bitCount, path, 0)
        {
        }

        /// <summary>
        /// Offset and bits given as <c>uint</c>; no range values mean the full range of the bits.
        /// </summary>
        public BlockElementBitfield(
            IBlock block,
            uint offset, uint bitShift, uint bitCount,
            String path,
            Byte init, params Byte[] range)
            : this(block, (int)offset, (int)bitShift, (int)bitCount, path, init, range.Length == 0 ? new Byte[] { 0, (Byte)((1 << (int)bitCount) - 1) } : range)
        {
        }

        public BlockElementBitfield(
            IBlock block,
            int offset, int bitShift, int bitCount,
            String path,
            Byte init, Byte min, Byte max) : this(block, offset, bitShift, bitCount, path, init, new Byte[] { min, max })
        {
        }

        public BlockElementBitfield(
            IBlock block,
            int offset, int bitShift, int bitCount,
            String path,
            Byte init, params Byte[] range)
            : base(block, offset, 1, ByteOrder.BigEndian, path, init, range)
        {
            this.bitShift = bitShift;
            this.bitCount = bitCount;

            // A field may start at any bit from 0 to 7 and must end at or before bit 8. Shift 6
            // with count 2 is allowed, while shift 6 with count 3 is rejected.
            if (bitShift > 7)
            {
                throw new BlockElementInvalidException("Bitshift parameter for '" + path + "' may not be higher than 7");
            }

            if (bitShift + bitCount > 8)
            {
                throw new BlockElementInvalidException("Bitshift and bitcount parameters for '" + path + "' may not be higher or equal to 8");
            }
        }

        protected override void UpdateDataSelection(StorageBlock storage, bool selected)
        {
            // Only the bits of this field are marked, so other fields that share the byte keep
            // their own flags.
            storage.SetHandledData(offset, bitShift, bitCount, true);
            storage.SetSelectedData(offset, bitShift, bitCount, selected);
        }

        protected override Byte ReadFromBuffer(StorageBlock storage)
        {
            // For shift 4 and count 2, a byte value of 0x30 decodes to 3.
            return (Byte)((BufferAccess.ReadUInt8(storage.Data, offset) >> bitShift) & ((1 << bitCount) - 1));
        }

        protected override void WriteToBuffer(StorageBlock storage, Byte data)
        {
            // Clears the field's bits in the existing byte and ORs in the masked new value, which
            // leaves the neighbouring bits untouched. Values wider than the field are truncated.
            BufferAccess.WriteUInt8((Byte)((BufferAccess.ReadUInt8(storage.Data, offset) & ~((1 << bitCount) - 1 << bitShift)) | ((Byte)((data & ((1 << bitCount) - 1)) << bitShift))), storage.Data, offset);
        }

        protected override Issue ReadFromConfiguration(Configuration configuration, string path, out Byte data)
        {
            return configuration.GetByte(path, out data);
        }

        protected override void WriteToConfiguration(Configuration configuration, string path, Byte data)
        {
            configuration.SetByte(path, data);
        }

        public override String ToString()
        {
            return String.Format("{0} (shift: {1}, bits: {2})", base.ToString(), bitShift, bitCount);
        }
    }
}
