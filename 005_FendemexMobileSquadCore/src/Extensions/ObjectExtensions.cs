/*
 * Turns a value into text through a converter, yielding an empty string for null.
 */
using System;

namespace Fendemex.Mobile.Squad.Core.Extensions
{
    public static class ObjectExtensions
    {
        public static string ToCustomString<T>(this T source, Func<T, object> converter)
        {
            if (converter == null) throw new ArgumentNullException(nameof(converter));
            return !Equals(source, null) ? converter(source).ToString() : string.Empty;
        }
    }
}
