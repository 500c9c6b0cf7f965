/*
 * View model for the squad screen, exposing the pager title, an action text and one button's text,
 * colour and visibility for binding. It reads the current status from the application status
 * service, fills its properties once in the constructor, and fills them again on the main thread
 * whenever an "APPLICATION_STATUS_CHANGED" message arrives. The button command picks a tab from
 * the status at the moment it is tapped. Dispose ends the subscription and clears the status
 * reference, so refreshes still queued after it do nothing.
 */
using System;
using System.Windows.Input;
using Splat;
using Xamarin.Forms;
using Fendemex.Mobile.Squad.BusinessLogic;
using Fendemex.Mobile.Squad.UI.Common;
using Fendemex.Mobile.Squad.UI.Customization;
using Fendemex.Mobile.Squad.UI.Terminals;
using Application = Xamarin.Forms.Application;
using Command = Xamarin.Forms.Command;

namespace Fendemex.Mobile.Squad.UI.MySquad
{
    internal class MySquadViewModel : ViewModelBase, IDisposable
    {
        private IApplicationStatus applicationStatus;
        private string selectedPagerName;
        private string actionText;
        private bool buttonVisible;
        private Color buttonColor;
        private string buttonText;

        public MySquadViewModel()
        {
            // Resolved once. The constructor dereferences it straight away, so the service must be
            // registered before this view model is built.
            applicationStatus = Locator.Current.GetService<IApplicationStatus>();

            // The message payload is ignored; each refresh reads the status from the service
            // instead. The subscription is keyed on this instance and lasts until Dispose.
            MessagingCenter.Subscribe<object, ApplicationStatusChangedEventArgs>(this, "APPLICATION_STATUS_CHANGED",
                (sender, e) => TriggerRefresh());

            // Fills the bound properties before any status message arrives.
            Refresh(applicationStatus.Current);
        }

        public string SelectedPagerName
        {
            get { return selectedPagerName; }
            set
            {
                // Each setter returns early on an equal value, so bindings are only notified on
                // real changes.
                if (string.Equals(selectedPagerName, value, StringComparison.Ordinal))
                {
                    return;
                }

                selectedPagerName = value;
                OnPropertyChanged();
            }
        }

        public string ActionText
        {
            get { return actionText; }
            set
            {
                if (string.Equals(actionText, value, StringComparison.Ordinal))
                {
                    return;
                }

                actionText = value;
                OnPropertyChanged();
            }
        }

        public bool ButtonVisible
        {
            get { return buttonVisible; }
            set
            {
                if (buttonVisible == value)
                {
                    return;
                }

                buttonVisible = value;
                OnPropertyChanged();
            }
        }

        public Color ButtonColor
        {
            get { return buttonColor; }
            set
            {
                if (Equals(buttonColor, value))
                {
                    return;
                }

                buttonColor = value;
                OnPropertyChanged();
            }
        }

        public string ButtonText
        {
            get { return buttonText; }
            set
            {
                if (string.Equals(buttonText, value))
                {
                    return;
                }

                buttonText = value;
                OnPropertyChanged();
            }
        }

        public ICommand ButtonCommand
        {
            get
            {
                // A new Command is built on every read of the property. The status is checked when
                // the command runs, not when it is bound.
                return new Command(() =>
                {
                    var navigationService = Locator.Current.GetService<INavigationService>();

                    // An unreachable pager leads to the terminals tab. Every other status leads to
                    // the customization tab.
                    if (applicationStatus.Current.Is(ApplicationStatusFlag.PagerNotReachable) == true)
                    {
                        navigationService.SetCurrentTab<TerminalsPage>();
                    }
                    else
                    {
                        navigationService.SetCurrentTab<CustomizationPage>();
                    }
                });
            }
        }

        private void TriggerRefresh()
        {
            // Status messages may come from any thread. Property changes drive bindings, so the
            // refresh is queued onto the UI thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                // The field is copied into a local and checked, because Dispose may have set it to
                // null before this queued action runs.
                var status = applicationStatus;
                if (status != null)
                {
                    Refresh(status.Current);
                }
            });
        }

        /// <summary>
        /// Flags are tested in order, and the first match wins. For example, a status with
        /// PagerNotSelected gets a visible gray "select pager" button, whatever else it has.
        /// </summary>
        private void Refresh(ApplicationStatus newStatus)
        {
            SelectedPagerName = newStatus.Title;

            if (newStatus.Is(ApplicationStatusFlag.PagerNotSelected))
            {
                ActionText = Locale.Instance.mysquad_action_connectsquad;
                // The cast assumes the application resources hold a Color under this key.
                ButtonColor = (Color)Application.Current.Resources["ButtonGrayColor"];
                ButtonText = Locale.Instance.mysquad_button_selectpager;
                ButtonVisible = true;
            }
            else if (newStatus.Is(ApplicationStatusFlag.PagerInactive))
            {
                ActionText = Locale.Instance.mysquad_action_connectsquad;
                ButtonColor = (Color)Application.Current.Resources["ButtonGrayColor"];
                ButtonText = Locale.Instance.mysquad_button_selectpager;
                ButtonVisible = true;
            }
            else if (newStatus.Is(ApplicationStatusFlag.PagerNotReachable))
            {
                // Only the action text and visibility change here. ButtonText and ButtonColor keep
                // whatever the previous refresh set.
                ActionText = string.Empty;
                ButtonVisible = false;
            }
            else
            {
                // Any status matching none of the three flags gets a blue "read configuration"
                // button.
                ActionText = string.Empty;
                ButtonText = Locale.Instance.mysquad_button_readconfiguration;
                ButtonColor = (Color)Application.Current.Resources["ButtonBlueColor"];
                ButtonVisible = true;
            }
        }

        public void Dispose()
        {
            // Must use the same type arguments and message name as the subscription in the
            // constructor to remove it.
            MessagingCenter.Unsubscribe<object, ApplicationStatusChangedEventArgs>(this, "APPLICATION_STATUS_CHANGED");
            applicationStatus = null;
        }
    }
}
