// Stand-in for Arendi.DotNETLibrary.Utility.BufferAccess: numbers read from and written to byte
// buffers at an offset.
namespace Arendi.DotNETLibrary.Utility
{
    public static class BufferAccess
    {
        public static ushort ReadUInt16BigEndian(byte[] buffer, int offset) => (ushort)((buffer[offset] << 8) | buffer[offset + 1]);

        public static void WriteUInt8(byte value, byte[] buffer, int offset) => buffer[offset] = value;

        public static void WriteUInt16LittleEndian(ushort value, byte[] buffer, int offset)
        {
            buffer[offset] = (byte)value;
            buffer[offset + 1] = (byte)(value >> 8);
        }

        public static void WriteInt32LittleEndian(int value, byte[] buffer, int offset)
        {
            for (var i = 0; i < 4; i++)
            {
                buffer[offset + i] = (byte)(value >> (8 * i));
            }
        }
    }
}
