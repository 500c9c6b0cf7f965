/*
 * Builds the message for a plausibility issue about a setting whose value lies outside its allowed
 * range. The constructor stores the range and the value unchanged. ToString renders a range given
 * as a sequence by joining consecutive elements into min-max pairs, and prints any other range, a
 * string included, with its own ToString.
 */
using System.Collections;
using System.Collections.Generic;

namespace Fendemex.ComLibrary.Phoenix.Plausibility
{
    /// <summary />
    public class OutOfRangeIssue : Issue
    {
        private readonly object range;
        private readonly object value;


        /// <summary />
        /// <param name="classification"/>
        /// <param name="path"/>
        /// <param name="range">An array of inclusive min/max pairs, or any other value describing the range.</param>
        /// <param name="value"/>
        public OutOfRangeIssue(Classification classification, string path, object range, object value)
            : base(classification, path)
        {
            this.range = range;
            this.value = value;
        }


        /// <summary />
        public override string ToString()
        {
            string text = this.range?.ToString();
            // A string is itself IEnumerable of chars, so it is excluded here; otherwise it would
            // be split into character pairs.
            if (this.range is IEnumerable pairs && !(this.range is string))
            {
                var items = new List<string>();
                foreach (object item in pairs)
                {
                    items.Add(item.ToString());
                }
                var parts = new List<string>();
                for (int index = 0; index < items.Count; index += 2)
                {
                    // Elements are paired in order. For example, {1, 31, 255, 255} gives "1-31,
                    // 255-255", and an odd count such as {1, 5, 9} leaves the last element alone
                    // as "1-5, 9".
                    parts.Add(index + 1 < items.Count ? items[index] + "-" + items[index + 1] : items[index]);
                }
                text = string.Join(", ", parts);
            }
            return $"{this.Classification}: Setting '{this.OriginPath}' has value '{this.value}' out of range '{text}'";
        }
    }
}
