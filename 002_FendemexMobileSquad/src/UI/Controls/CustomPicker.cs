using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Controls
{
    // This custom picker is needed because if you change the ItemsSource to have
    // an immediate effect you need to bind the SelectedItem to some random property
    // which never gets assigned. If you don't do that a manual selection after
    // updating the source is needed. By overriding some properties one can work
    // aroun that flaw.
    internal class CustomPicker : Picker
    {
        public object SafeSelectedItem
        {
            get => GetValue(SafeSelectedItemProperty);
            set
            {
                if (Equals(SafeSelectedItem, value))
                    return;
                SetValue(SafeSelectedItemProperty, value);
                OnPropertyChanged(nameof(SafeSelectedItem));
            }
        }

        /// <summary>
        /// Keeps SelectedItem and SafeSelectedItem in step in both directions; the inequality
        /// checks stop the two updates from looping.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // A null SelectedItem, as happens when ItemsSource is replaced, is not copied, so the
            // bound selection survives the reset and is applied again.
            if ("SelectedItem" == propertyName && SelectedItem != SafeSelectedItem && SelectedItem != null)
            {
                SafeSelectedItem = SelectedItem;
            }
            else if (nameof(SafeSelectedItem) == propertyName && SelectedItem != SafeSelectedItem)
            {
                SelectedItem = SafeSelectedItem;
            }
        }

        public static readonly BindableProperty SafeSelectedItemProperty = BindableProperty.Create(
            nameof(SafeSelectedItem),
            typeof(object),
            typeof(CustomPicker));
    }
}
