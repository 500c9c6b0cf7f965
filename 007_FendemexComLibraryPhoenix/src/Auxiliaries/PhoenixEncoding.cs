using System.Text;

namespace Fendemex.ComLibrary.Phoenix.Auxiliaries
{
    /// <summary>
    /// A description for an encoding used in Phoenix.
    /// </summary>
    public class PhoenixEncoding : Encoding
    {
        /// <summary>
        /// Contains the encoding table for Phoenix.
        /// </summary>
        private char[] encodingTable;

        /// <summary>
        /// Gets the human-readable name of this encoding.
        /// </summary>
        public override string EncodingName => "Phoenix";

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoenixEncoding"/> class.
        /// This gives us our own encodings table in the special Phoenix default.
        /// </summary>
        public PhoenixEncoding()
        {
            // // GET THE DEFAULT TABLE OF ISO-8859-1 CHARACTERS
            Encoding iso88 = GetEncoding("iso-8859-1");
            // Every byte value 0..255 is listed once, so decoding it through ISO-8859-1 gives a
            // 256-entry table where the index is the byte and the entry is its char.
            var tableDefault = new byte[256];
            for (var i = 0; i < 256; i++)
            {
                tableDefault[i] = (byte)i;
            }

            // ISO-8859-1 maps each byte to the char with the same code, so entries 0..127 and
            // 160..255 keep their Latin-1 meaning and only 128..159 are replaced below.
            encodingTable = iso88.GetChars(tableDefault);

            // // APPLY THE MISSING SIGNS TO THE TABLE TO FIT THE PHOENIX DEFAULT:
            // // SIGNS FROM 128 TO 159 ARE NOT SET, SO THEY MUST BE SET IN ADDITION TO THE
            // // DEFAULT ISO-8859-1 ENCODING.
            // // http://de.wikipedia.org/wiki/Datei:Iso_8859_1_table.svg
            encodingTable[128] = 'Š';
            encodingTable[129] = 'š';
            encodingTable[130] = 'Ž';
            encodingTable[131] = 'ž';
            encodingTable[132] = 'Ć';
            encodingTable[133] = 'ć';
            encodingTable[134] = 'Č';
            encodingTable[135] = 'č';
            encodingTable[136] = '▒';
            encodingTable[137] = 'ą';
            encodingTable[138] = 'Ď';
            encodingTable[139] = 'ď';
            encodingTable[140] = 'Ś';
            encodingTable[141] = 'Ť';
            encodingTable[142] = 'Ż';
            encodingTable[143] = 'Ź';
            encodingTable[144] = 'ę';
            encodingTable[145] = 'ě';
            encodingTable[146] = 'Ł';
            encodingTable[147] = 'ł';
            encodingTable[148] = 'ń';
            encodingTable[149] = 'Ň';
            encodingTable[150] = 'ň';
            encodingTable[151] = 'Ř';
            encodingTable[152] = 'ř';
            encodingTable[153] = 'ů';
            // Bytes 154 and 155 both decode to a space, so decoding then encoding does not always
            // give the original byte back.
            encodingTable[154] = ' ';
            encodingTable[155] = ' ';
            encodingTable[156] = 'ś';
            encodingTable[157] = 'ť';
            encodingTable[158] = 'ż';
            encodingTable[159] = 'ź';
        }

        /// <summary>
        /// Calculates the number of bytes needed to fit the given chars.
        /// </summary>
        /// <param name="chars">Contains the chars to fit into bytes.</param>
        /// <param name="index">Starting index array of chars.</param>
        /// <param name="count">Number of chars to be converted.</param>
        /// <returns>Number of bytes needed to fit the chars.</returns>
        public override int GetByteCount(char[] chars, int index, int count) =>
            // PHOENIX SERIES USES 1 BYTE PER CHAR.
            count;

        /// <summary>
        /// Convert the given chars into bytes.
        /// </summary>
        /// <param name="chars">Chars to be converted.</param>
        /// <param name="charIndex">Index where conversion should start.</param>
        /// <param name="charCount">Number of chars to be converted.</param>
        /// <param name="bytes">Output array.</param>
        /// <param name="byteIndex">Index byte array where the conversion should start.</param>
        /// <returns>Number of converted bytes.</returns>
        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
        {
            // Each char is looked up by a linear search of the table, so encoding costs up to 256
            // comparisons per char.
            for (var index = 0; index < charCount; index++)
            {
                var c = chars[charIndex + index];
                // A char missing from the table is written as 63, the '?' position, and is not
                // reported as an error.
                byte code = 63;
                for (var i = 0; i < encodingTable.GetLength(0); i++)
                {
                    // The first matching index wins, so a char that appears more than once, such
                    // as the space at 32, 154 and 155, always encodes to its lowest index.
                    if (encodingTable[i] == c)
                    {
                        code = (byte)i;
                        break;
                    }
                }

                bytes[byteIndex + index] = code;
            }

            return charCount;
        }

        /// <summary>
        /// Calculates the number of characters needed to fit the given bytes.
        /// </summary>
        /// <param name="bytes">Contains the bytes to fit into chars.</param>
        /// <param name="index">Starting index array of bytes.</param>
        /// <param name="count">Number of bytes to be converted.</param>
        /// <returns>Number of chars needed to fit the bytes.</returns>
        public override int GetCharCount(byte[] bytes, int index, int count) =>
            // PHOENIX SERIES USES 1 BYTE PER CHAR.
            count;

        /// <summary>
        /// Convert the given bytes into chars.
        /// </summary>
        /// <param name="bytes">Bytes to be converted.</param>
        /// <param name="byteIndex">Index byte array where the conversion should start.</param>
        /// <param name="byteCount">Number of bytes to be converted.</param>
        /// <param name="chars">Output array.</param>
        /// <param name="charIndex">Index where conversion should start.</param>
        /// <returns>Number of converted bytes.</returns>
        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            for (var index = 0; index < byteCount; index++)
            {
                // Every byte value indexes the 256-entry table, so decoding never fails on
                // content; only out-of-range indexes into the arrays throw.
                chars[charIndex + index] = encodingTable[bytes[byteIndex + index]];
            }

            return byteCount;
        }

        /// <summary>
        /// Gets a number of bytes through the number of input characters.
        /// </summary>
        /// <param name="charCount">Number of input characters.</param>
        /// <returns>Number of bytes a given number of chars use.</returns>
        public override int GetMaxByteCount(int charCount) =>
            // PHOENIX SERIES USES 1 BYTE PER CHAR.
            charCount;

        /// <summary>
        /// Gets a number of chars through the number of given input bytes.
        /// </summary>
        /// <param name="byteCount">Number of input bytes.</param>
        /// <returns>Number of chars a given number of bytes use.</returns>
        public override int GetMaxCharCount(int byteCount) =>
            // PHOENIX SERIES USES 1 BYTE PER CHAR.
            byteCount;
    }
}
