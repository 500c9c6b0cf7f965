/*
 * Sequence helpers for joining converted elements into one string and running an action on each
 * element.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fendemex.Mobile.Squad.Core.Extensions
{
    public static class IEnumerableExtensions
    {
        public static string ToCustomString<T>(this IEnumerable<T> source, Func<T, object> converter, string separator)
        {
            if (separator == null) throw new ArgumentNullException(nameof(separator));
            if (converter == null) throw new ArgumentNullException(nameof(converter));
            // A null source yields an empty string instead of throwing; each element passes
            // through converter first.
            return source != null ? string.Join(separator, source.Select(converter)) : string.Empty;
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            // Unlike the joining helper, a null source throws here.
            foreach (var item in source)
                action(item);
        }
    }
}
