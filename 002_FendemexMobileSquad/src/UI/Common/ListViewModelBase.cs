/*
 * Base for list screens: subclasses implement LoadDataAsync and publish results by replacing
 * Items, while RefreshCommand runs the load and keeps IsRefreshEnabled false while it is in
 * progress.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Common
{
    internal abstract class ListViewModelBase<TElement> : ViewModelBase, IDisposable
    {
        private List<TElement> _items;
        private bool _isRefreshEnabled = true;

        public List<TElement> Items
        {
            get => _items;
            protected set
            {
                // Equals compares list references here, so only assigning a different list
                // instance notifies; adding to the current list does not.
                if (Equals(_items, value))
                    return;
                _items = value;
                OnPropertyChanged(nameof(Items));
            }
        }
        
        public bool IsRefreshEnabled
        {
            get => _isRefreshEnabled;
            set
            {
                if(_isRefreshEnabled == value)
                    return;
                _isRefreshEnabled = value;
                OnPropertyChanged(nameof(IsRefreshEnabled));
            }
        }
        
        protected abstract Task LoadDataAsync();

        /// <summary>
        /// The getter builds a new Command each time it is read.
        /// </summary>
        public ICommand RefreshCommand => new Command(async () =>
        {
            IsRefreshEnabled = false;
            
            // If loading throws, IsRefreshEnabled is restored and the error still reaches the UI
            // thread, as a failed first load does.
            try
            {
                await LoadDataAsync();
            }
            finally
            {
                IsRefreshEnabled = true;
            }
        });

        public void Dispose()
        {
            // Clear empties the list instance itself, so any other holder of that same list sees
            // it empty; assigning null then notifies bindings.
            Items?.Clear();
            Items = null;
        }
    }
}
