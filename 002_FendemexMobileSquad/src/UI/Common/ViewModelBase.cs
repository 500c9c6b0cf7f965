/*
 * Gives view models a PropertyChanged event. When OnPropertyChanged is called from a setter
 * without arguments, CallerMemberName supplies that property's name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Fendemex.Mobile.Squad.UI.Common
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
