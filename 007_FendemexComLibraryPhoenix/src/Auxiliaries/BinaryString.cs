using System;
using System.Text;

namespace Fendemex.ComLibrary.Phoenix.Auxiliaries
{
    /// <summary>
    /// Binary data as hex text: two upper-case hex digits per byte, no separator (e.g. "0A1BFF").
    /// </summary>
    public static class BinaryString
    {
        public static string ToString(byte[] buffer)
        {
            // A null buffer throws.
            return ToString(buffer, 0, buffer.Length);
        }

        public static string ToString(byte[] buffer, int offset, int count)
        {
            var text = new StringBuilder(count * 2);
            for (int i = 0; i < count; i++)
            {
                // "X2" gives two upper-case digits, e.g. 10 becomes "0A".
                text.Append(buffer[offset + i].ToString("X2"));
            }
            return text.ToString();
        }

        /// <exception cref="FormatException">The text is not an even number of hex digits.</exception>
        public static byte[] GetBytes(string text)
        {
            byte[] data;
            if (!TryGetBytes(text, out data))
            {
                throw new FormatException($"'{text}' is not a binary string");
            }
            return data;
        }

        public static bool TryGetBytes(string text, out byte[] data)
        {
            data = null;
            // Null or an odd length fails; an empty string succeeds with an empty array.
            if ((text == null) || ((text.Length % 2) != 0))
            {
                return false;
            }

            var result = new byte[text.Length / 2];
            for (int i = 0; i < result.Length; i++)
            {
                int high = HexValue(text[2 * i]);
                int low = HexValue(text[2 * i + 1]);
                if ((high < 0) || (low < 0))
                {
                    return false;
                }
                // E.g. "1F": 1 << 4 = 16, OR 15 gives 31.
                result[i] = (byte)((high << 4) | low);
            }

            data = result;
            return true;
        }

        /// <summary>
        /// Upper- and lower-case digits are accepted; anything else gives -1.
        /// </summary>
        private static int HexValue(char c)
        {
            if ((c >= '0') && (c <= '9')) return c - '0';
            if ((c >= 'A') && (c <= 'F')) return c - 'A' + 10;
            if ((c >= 'a') && (c <= 'f')) return c - 'a' + 10;
            return -1;
        }
    }
}
