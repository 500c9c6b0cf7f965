/*
 * A ListView that passes each tapped item to a bindable ItemTappedCommand. When IsItemSelectable
 * is false, it clears SelectedItem right after the tap.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Controls
{
    internal class CustomListView : ListView
    {
        private bool _isItemSelectable = true;

        public CustomListView()
        {
            ItemTapped += (s, e) =>
            {
                // The command receives the tapped item as its parameter and runs before the
                // selection is cleared; its CanExecute is not consulted.
                ItemTappedCommand?.Execute(e.Item);

                if (!IsItemSelectable)
                    SelectedItem = null;
            };
        }

        public static readonly BindableProperty ItemTappedCommandProperty = BindableProperty.Create(
            nameof(ItemTappedCommand),
            typeof(ICommand),
            typeof(CustomListView));

        public ICommand ItemTappedCommand
        {
            get => (ICommand) GetValue(ItemTappedCommandProperty);
            set
            {
                if (Equals(ItemTappedCommand, value))
                    return;
                SetValue(ItemTappedCommandProperty, value);
                OnPropertyChanged(nameof(ItemTappedCommand));
            }
        }

        /// <summary>
        /// This is a plain CLR property rather than a BindableProperty, so it cannot be the target
        /// of a XAML binding.
        /// </summary>
        public bool IsItemSelectable
        {
            get => _isItemSelectable;
            set
            {
                if (_isItemSelectable == value)
                    return;
                _isItemSelectable = value;
                OnPropertyChanged(nameof(IsItemSelectable));
            }
        }
    }
}
