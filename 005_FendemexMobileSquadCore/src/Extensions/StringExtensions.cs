/*
 * Converts line endings to a single style.
 */
using System;

namespace Fendemex.Mobile.Squad.Core.Extensions
{
    public static class StringExtensions
    {
        public static string ToUnixNewline(this string str)
        {
            // CRLF goes first so it becomes one LF, not two: "a\r\nb\rc" gives "a\nb\nc".
            return str.Replace("\r\n", "\n").Replace("\r", "\n");
        }

        public static string ToMacNewline(this string str)
        {
            return str.Replace("\r\n", "\r").Replace("\n", "\r");
        }

        public static string ToWindowsNewline(this string str)
        {
            // Converting to LF first keeps CRLF from becoming CR CR LF.
            return str.ToUnixNewline().Replace("\n", "\r\n");
        }
    }
}
