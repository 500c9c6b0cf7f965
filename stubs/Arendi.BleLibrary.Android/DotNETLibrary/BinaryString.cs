// Stand-in for Arendi.DotNETLibrary.Utility.BinaryString: bytes as hex text for logs.
using System;

namespace Arendi.DotNETLibrary.Utility
{
    public static class BinaryString
    {
        /// <summary>
        /// For example { 0x01, 0xAB } gives "01 AB".
        /// </summary>
        public static string ToString(byte[] data) => BitConverter.ToString(data).Replace('-', ' ');
    }
}
