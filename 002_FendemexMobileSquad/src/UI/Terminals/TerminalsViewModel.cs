/*
 * Keeps the list of discovered pagers for the terminals tab and scans for pagers only while the
 * page is visible and the app is in the foreground. Lifecycle and discovery messages arrive
 * through MessagingCenter and are passed to the main thread, where they either change
 * AppInForeground or add a list item. IsVisible and AppInForeground both lead to UpdateScanState,
 * which starts scanning, or stops it and disposes and clears the list. Choosing an item connects
 * to its pager through the shared IPagerManager and switches to the squad tab. Dispose
 * unsubscribes, stops scanning and drops its references.
 */
using Splat;
using Fendemex.Mobile.Squad.Bluetooth.Extensions;
using Fendemex.Mobile.Squad.Bluetooth.Pagers;
using Fendemex.Mobile.Squad.Core.Extensions;
using Fendemex.Mobile.Squad.UI.Common;
using Fendemex.Mobile.Squad.UI.MySquad;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Terminals
{
    internal class TerminalsViewModel : ViewModelBase, IDisposable
    {
        #region Fields 

        /// <summary>
        /// Resolved from the Splat locator and set to null in Dispose, which is why UpdateScanState
        /// uses null-conditional calls on it.
        /// </summary>
        private IPagerManager pagerManager;
        /// <summary>
        /// Holds either the item the user chose or the discovered item that matches the manager's
        /// current pager.
        /// </summary>
        private TerminalsListItem selectedPager;
        private bool isVisible;
        private bool appInForeground;
        private ObservableCollection<TerminalsListItem> pagers = new ObservableCollection<TerminalsListItem>();

        #endregion

        #region Constructors 

        public TerminalsViewModel()
        {
            pagerManager = Locator.Current.GetService<IPagerManager>();

            // The field is set instead of the property, so no change notification or
            // UpdateScanState call runs during construction. Scanning can then start as soon as
            // IsVisible becomes true.
            appInForeground = true;

            MessagingCenter.Subscribe<object>(this, "ON_RESUME", _ =>
            {
                // Both the properties changed here and the Pagers collection are UI-bound, so
                // every handler does its work on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    AppInForeground = true;
                });
            });

            MessagingCenter.Subscribe<object>(this, "ON_SLEEP", _ =>
            {
                Device.BeginInvokeOnMainThread(() => 
                {
                    AppInForeground = false;
                });
            });

            MessagingCenter.Subscribe<object, PagerEventArgs>(this, "PAGER_DISCOVERED", (_, args) =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    OnPagerDiscovered(args);
                });
            });
        }

        #endregion

        #region Properties 

        public bool IsVisible
        {
            get
            {
                return isVisible;
            }
            set
            {
                if(isVisible == value)
                {
                    return;
                }

                isVisible = value;
                OnPropertyChanged(nameof(IsVisible));   
                
                // For example, if IsVisible becomes true while the app is asleep, this passes
                // false and no scan starts. A later ON_RESUME sets AppInForeground to true, and
                // scanning begins.
                UpdateScanState(IsVisible && AppInForeground);
            }
        }

        public bool AppInForeground
        {
            get
            {
                return appInForeground;
            }
            set
            {
                if(appInForeground == value)
                {
                    return;
                }

                appInForeground = value;
                OnPropertyChanged(nameof(AppInForeground));

                UpdateScanState(IsVisible && AppInForeground);

            }
        }

        public ObservableCollection<TerminalsListItem> Pagers
        {
            get
            {
                return pagers;
            }
            private set
            {
                // Pagers is only ever reassigned by Dispose, which sets it to null.
                if(object.Equals(pagers, value)) return;

                pagers = value;
                OnPropertyChanged(nameof(Pagers));
            }
        }
        
        public TerminalsListItem SelectedPager
        {
            get
            {
                return selectedPager;
            }
            set
            {
                // The list view pushes a null selection when its items are cleared; that only
                // drops the stale item.
                if (value == null)
                {
                    selectedPager = null;
                    return;
                }

                // Picking the already-selected item again does not reconnect. If that item is
                // inactive, its pager is re-established instead.
                if (value != selectedPager)
                {
                    selectedPager = value;
                    OnPropertyChanged(nameof(SelectedPager));
                    
                    pagerManager.ConnectToPager(value.Pager);

                    // After this loop, only the newly chosen item has IsSelectedPager set.
                    foreach(var p in Pagers)
                    {
                        p.IsSelectedPager = p == selectedPager;
                    }
                }
                else if(value.IsActive == false)
                {
                    value.Pager.Establish();
                }
                // The tab switch runs for both new and repeated selections, but not for a null
                // selection.
                Locator.Current.GetService<INavigationService>().SetCurrentTab<MySquadPage>();
            }
        }

        #endregion

        #region Methods 

        private void UpdateScanState(bool active)
        {
            if (active)
            {
                pagerManager?.StartScan();
            }
            else
            {
                pagerManager?.StopScan();
                // Items are disposed before Clear, so none are removed from the list without being
                // disposed.
                Pagers?.ForEach(x => x.Dispose());
                Pagers?.Clear();
            }
        }

        private void OnPagerDiscovered(PagerEventArgs pagerEventArgs)
        {
            var pagerListItem = new TerminalsListItem(pagerEventArgs.Pager, x => 
            {
                SelectedPager = x;
            })
            { 
                // Marks the item whose pager is the manager's current pager.
                IsSelectedPager = pagerManager.SelectedPager == pagerEventArgs.Pager
            };

            if (pagerListItem.IsSelectedPager)
            {
                // The current pager's item goes to the top of the list. Setting the field directly
                // avoids the setter's reconnect and tab switch.
                Pagers.Insert(0, pagerListItem);
                selectedPager = pagerListItem;
                return;
            }

            Pagers.Add(pagerListItem);
        }
        
        #endregion

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<object>(this, "ON_RESUME");
            MessagingCenter.Unsubscribe<object>(this, "ON_SLEEP");
            MessagingCenter.Unsubscribe<object, PagerEventArgs>(this, "PAGER_DISCOVERED");

            // Runs before Pagers is set to null, so the existing items are still disposed and
            // cleared.
            UpdateScanState(false);
            Pagers = null;
            selectedPager = null;
            pagerManager = null;
        }
    }
}
