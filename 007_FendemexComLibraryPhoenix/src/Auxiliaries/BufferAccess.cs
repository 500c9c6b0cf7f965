namespace Fendemex.ComLibrary.Phoenix.Auxiliaries
{
    /// <summary>
    /// Reads and writes integers of 8, 16, 24 and 32 bits in a byte buffer in big- or little-endian
    /// byte order. Writers take the value first, then the buffer and the offset.
    /// </summary>
    public static class BufferAccess
    {
        #region 8 BIT

        public static byte ReadUInt8(byte[] buffer, int offset) => buffer[offset];

        public static sbyte ReadInt8(byte[] buffer, int offset) => (sbyte)buffer[offset];

        public static void WriteUInt8(byte value, byte[] buffer, int offset) => buffer[offset] = value;

        public static void WriteInt8(sbyte value, byte[] buffer, int offset) => buffer[offset] = (byte)value;

        #endregion

        #region 16 BIT

        public static ushort ReadUInt16BigEndian(byte[] buffer, int offset) => (ushort)ReadBigEndian(buffer, offset, 2);

        public static ushort ReadUInt16LittleEndian(byte[] buffer, int offset) => (ushort)ReadLittleEndian(buffer, offset, 2);

        /// <summary>
        /// Signed reads reinterpret the unsigned result, e.g. FF FF reads as -1.
        /// </summary>
        public static short ReadInt16BigEndian(byte[] buffer, int offset) => (short)ReadBigEndian(buffer, offset, 2);

        public static short ReadInt16LittleEndian(byte[] buffer, int offset) => (short)ReadLittleEndian(buffer, offset, 2);

        public static void WriteUInt16BigEndian(ushort value, byte[] buffer, int offset) => WriteBigEndian(value, buffer, offset, 2);

        public static void WriteUInt16LittleEndian(ushort value, byte[] buffer, int offset) => WriteLittleEndian(value, buffer, offset, 2);

        /// <summary>
        /// A negative value is sign-extended to uint and only the low bytes are written, e.g. -2
        /// gives FF FE.
        /// </summary>
        public static void WriteInt16BigEndian(short value, byte[] buffer, int offset) => WriteBigEndian((uint)value, buffer, offset, 2);

        public static void WriteInt16LittleEndian(short value, byte[] buffer, int offset) => WriteLittleEndian((uint)value, buffer, offset, 2);

        #endregion

        #region 24 BIT

        /// <summary>
        /// Three bytes give 0 to 0xFFFFFF, so the value always fits the int conversion.
        /// </summary>
        public static UInt24 ReadUInt24BigEndian(byte[] buffer, int offset) => (int)ReadBigEndian(buffer, offset, 3);

        public static UInt24 ReadUInt24LittleEndian(byte[] buffer, int offset) => (int)ReadLittleEndian(buffer, offset, 3);

        public static void WriteUInt24BigEndian(UInt24 value, byte[] buffer, int offset) => WriteBigEndian((uint)(int)value, buffer, offset, 3);

        public static void WriteUInt24LittleEndian(UInt24 value, byte[] buffer, int offset) => WriteLittleEndian((uint)(int)value, buffer, offset, 3);

        #endregion

        #region 32 BIT

        public static uint ReadUInt32BigEndian(byte[] buffer, int offset) => ReadBigEndian(buffer, offset, 4);

        public static uint ReadUInt32LittleEndian(byte[] buffer, int offset) => ReadLittleEndian(buffer, offset, 4);

        public static int ReadInt32BigEndian(byte[] buffer, int offset) => (int)ReadBigEndian(buffer, offset, 4);

        public static int ReadInt32LittleEndian(byte[] buffer, int offset) => (int)ReadLittleEndian(buffer, offset, 4);

        public static void WriteUInt32BigEndian(uint value, byte[] buffer, int offset) => WriteBigEndian(value, buffer, offset, 4);

        public static void WriteUInt32LittleEndian(uint value, byte[] buffer, int offset) => WriteLittleEndian(value, buffer, offset, 4);

        public static void WriteInt32BigEndian(int value, byte[] buffer, int offset) => WriteBigEndian((uint)value, buffer, offset, 4);

        public static void WriteInt32LittleEndian(int value, byte[] buffer, int offset) => WriteLittleEndian((uint)value, buffer, offset, 4);

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// No bounds check; an offset too close to the end throws IndexOutOfRangeException.
        /// </summary>
        private static uint ReadBigEndian(byte[] buffer, int offset, int count)
        {
            uint value = 0;
            for (int i = 0; i < count; i++)
            {
                // Bytes 12 34 read as 0x1234.
                value = (value << 8) | buffer[offset + i];
            }
            return value;
        }

        private static uint ReadLittleEndian(byte[] buffer, int offset, int count)
        {
            uint value = 0;
            // Starts from the last byte, so 34 12 reads as 0x1234.
            for (int i = count - 1; i >= 0; i--)
            {
                value = (value << 8) | buffer[offset + i];
            }
            return value;
        }

        private static void WriteBigEndian(uint value, byte[] buffer, int offset, int count)
        {
            // The least significant byte goes last; bits beyond count bytes are dropped, e.g.
            // 0x12345 in two bytes gives 23 45.
            for (int i = count - 1; i >= 0; i--)
            {
                buffer[offset + i] = (byte)value;
                value >>= 8;
            }
        }

        private static void WriteLittleEndian(uint value, byte[] buffer, int offset, int count)
        {
            for (int i = 0; i < count; i++)
            {
                // The least significant byte goes first, e.g. 0x1234 in two bytes gives 34 12.
                buffer[offset + i] = (byte)value;
                value >>= 8;
            }
        }

        #endregion
    }
}
