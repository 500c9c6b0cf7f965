/*
 * Reads dictionary values, falling back to the given default when the key is absent.
 */
using System.Collections.Generic;

namespace Fendemex.Mobile.Squad.Core.Extensions
{
    public static class DictionaryExtensions
    {
        public static string GetValueOrDefault(this IDictionary<string, string> dict, string key, string defaultValue)
        {
            return dict.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static int GetValueOrDefault(this IDictionary<string, string> dict, string key, int defaultValue)
        {
            // A value that fails to parse also yields the default, e.g. "abc", or "3000000000",
            // which exceeds the Int32 range.
            return dict.TryGetValue(key, out var value) && int.TryParse(value, out var intValue) ? intValue : defaultValue;
        }

        public static long GetValueOrDefault(this IDictionary<string, string> dict, string key, long defaultValue)
        {
            return dict.TryGetValue(key, out var value) && long.TryParse(value, out var longValue) ? longValue : defaultValue;
        }
    }
}
