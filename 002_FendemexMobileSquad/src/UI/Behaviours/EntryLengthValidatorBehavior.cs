/*
 * Limits an Entry's text to MaxLength characters by writing the previous text back whenever a
 * change makes it longer; the handler is hooked up only while the behavior is attached.
 */
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Behaviours
{
    internal class EntryLengthValidatorBehavior : Behavior<Entry>
    {
        /// <summary>
        /// Defaults to 0, under which any change to non-empty text is undone.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(
            propertyName: nameof(MaxLength),
            returnType: typeof(int),
            declaringType: typeof(EntryLengthValidatorBehavior),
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

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnEntryTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.TextChanged -= OnEntryTextChanged;
        }

        private void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry) sender;
            // A null new value is let through without any check.
            if (entry == null || e.NewTextValue == null) return;
            var entryValue = e.NewTextValue;
            
            //Force maximum length
            if (entryValue.Length > MaxLength)
            {
                // Unhooking around the write stops the restored text's own TextChanged from
                // re-entering this handler.
                entry.TextChanged -= OnEntryTextChanged;
                entry.Text = e.OldTextValue;
                entry.TextChanged += OnEntryTextChanged;
            }
        }
    }
}
