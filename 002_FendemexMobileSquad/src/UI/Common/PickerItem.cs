/*
 * Pairs a value with the text shown for it in a picker.
 */
using System;

namespace Fendemex.Mobile.Squad.UI.Common
{
    internal class PickerItem<T>
    {
        public T Value { get; }
        public string Text { get; }
        
        public PickerItem(T value, string text)
        {
            Value = value;
            Text = text;
        }

        /// <summary>
        /// The function is invoked once here; Text never reads it again.
        /// </summary>
        public PickerItem(T value, Func<string> textFunc) : this(value, textFunc.Invoke())
        {
        }
    }
}
