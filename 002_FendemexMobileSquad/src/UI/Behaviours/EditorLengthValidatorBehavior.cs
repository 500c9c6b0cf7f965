/*
 * Attached to an Editor, it checks every text change and puts the previous text back when the new
 * text is longer than MaxLength or has more lines than MaxLines. The handler is hooked up only
 * between OnAttachedTo and OnDetachingFrom.
 */
using Fendemex.Mobile.Squad.Core.Extensions;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Behaviours
{
    internal class EditorLengthValidatorBehavior : Behavior<Editor>
    {
        /// <summary>
        /// Both limits default to 0. Even empty text splits into one line, so every change is
        /// reverted until MaxLines is at least 1 and MaxLength covers the text.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(
            propertyName: nameof(MaxLength),
            returnType: typeof(int),
            declaringType: typeof(EditorLengthValidatorBehavior),
            defaultValue: 0);

        public static readonly BindableProperty MaxLinesProperty = BindableProperty.Create(
            propertyName: nameof(MaxLines),
            returnType: typeof(int),
            declaringType: typeof(EditorLengthValidatorBehavior),
            defaultValue: 0);

        public int MaxLength
        {
            get => (int) GetValue(MaxLengthProperty);
            set
            {
                if (MaxLength == value) return;
                SetValue(MaxLengthProperty, value);
                OnPropertyChanged(nameof(MaxLength));
            }
        }
        
        public int MaxLines
        {
            get => (int) GetValue(MaxLinesProperty);
            set
            {
                if (MaxLines == value) return;
                SetValue(MaxLinesProperty, value);
                OnPropertyChanged(nameof(MaxLines));
            }
        }

        protected override void OnAttachedTo(Editor bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnEntryTextChanged;
        }

        protected override void OnDetachingFrom(Editor bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.TextChanged -= OnEntryTextChanged;
        }

        private void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            var editor = (Editor) sender;
            if (editor == null || e.NewTextValue == null) return;
            
            var entryValue = e.NewTextValue.ToUnixNewline();
            
            // Length counts newline characters too. For example, with MaxLines 2 the text
            // "a\nb\nc" splits into 3 parts, and 3 > 2, so the old text returns.
            if (entryValue.Length > MaxLength || entryValue.Split('\n').Length > MaxLines)
            {
                // Writing Text raises TextChanged again, so the handler is unhooked around the
                // write to keep the restore from running this check a second time.
                editor.TextChanged -= OnEntryTextChanged;
                editor.Text = e.OldTextValue;
                editor.TextChanged += OnEntryTextChanged;
            }
        }
    }
}
