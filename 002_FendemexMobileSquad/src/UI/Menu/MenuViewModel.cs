/*
 * Backs the side menu: it shows the selected pager's name, taken from settings, and exposes
 * commands that switch tabs, push pages, open help or notification settings, or quit the app.
 * Services are resolved from the Splat locator when the instance is created. The constructor reads
 * the pager name once, then subscribes to the "SELECTED_PAGER_CHANGED" message so the name is
 * re-read from settings whenever that message is sent. Dispose removes that subscription.
 */
using System;
using System.Windows.Input;
using Splat;
using Fendemex.Mobile.Squad.BusinessLogic;
using Fendemex.Mobile.Squad.BusinessLogic.Notification;
using Fendemex.Mobile.Squad.BusinessLogic.Settings;
using Fendemex.Mobile.Squad.Bluetooth.Pagers;
using Fendemex.Mobile.Squad.UI.Common;
using Fendemex.Mobile.Squad.UI.Feedback;
using Fendemex.Mobile.Squad.UI.Hybrid;
using Fendemex.Mobile.Squad.UI.MySquad;
using Fendemex.Mobile.Squad.UI.Settings;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Menu
{
    internal class MenuViewModel : ViewModelBase, IDisposable
    {
        private string selectedPagerName;
        /// <summary>
        /// These services must be registered with the locator before the view model is constructed,
        /// since they are fetched in field initializers.
        /// </summary>
        private readonly ISquadSettings settings = Locator.Current.GetService<ISquadSettings>();
        private readonly IApplication application = Locator.Current.GetService<IApplication>();
        private readonly INavigationService navigationService = Locator.Current.GetService<INavigationService>();
        private readonly IDialogService dialogService = Locator.Current.GetService<IDialogService>();
        private readonly ILocalNotificationService localNotificationService = Locator.Current.GetService<ILocalNotificationService>();

        public MenuViewModel()
        {
            // The name is read before subscribing, so it is set even if no change message ever
            // arrives.
            this.Refresh();

            // The message payload is ignored and settings are re-read, so settings must already
            // hold the new pager name when the message is sent.
            MessagingCenter.Subscribe<object, PagerEventArgs>(
                this, "SELECTED_PAGER_CHANGED", (_, __) => this.Refresh());
        }

        public string SelectedPagerName
        {
            get
            {
                return this.selectedPagerName;
            }

            set
            {
                // Ordinal comparison suppresses the notification for an unchanged value; for
                // example, a change message that leaves the same name raises no PropertyChanged.
                if (string.Equals(this.selectedPagerName, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.selectedPagerName = value;
                this.OnPropertyChanged(nameof(this.SelectedPagerName));
            }
        }

        /// <summary>
        /// Each read of a command property builds a new Command instance.
        /// </summary>
        public ICommand HomeCommand => new Command(() =>
        {
            this.navigationService.SetCurrentTab<MySquadPage>();
        });

        public ICommand HybridTappedCommand => new Command(() =>
        {
            this.navigationService.PushAsync(new HybridListPage { BindingContext = new HybridListViewModel() }, false);
        });

        public ICommand FeedbackTappedCommand => new Command(() =>
        {
            this.navigationService.PushAsync(new FeedbackListPage { BindingContext = new FeedbackListViewModel() }, false);
        });

        public ICommand NotificationTappedCommand => new Command(async () =>
        {
            // Android with supported settings opens the system notification settings; every other
            // case pushes the in-app page instead.
            if (Device.RuntimePlatform != Device.Android || !this.localNotificationService.SettingsSupported)
            {
                await this.navigationService.PushAsync(new NotificationPage { BindingContext = new NotificationViewModel() }, false);
            }
            else if (!await this.localNotificationService.OpenSettingsAsync())
            {
                await this.dialogService.DisplayAlertAsync(this.application.GetProductName(), Locale.Instance.settings_notification_error_open_android, Locale.Instance.dialog_ok);
            }
        });

        public ICommand HelpTappedCommand => new Command(() =>
        {
            Device.OpenUri(new Uri(Locale.Instance.help_uri));
        });

        public ICommand AboutTappedCommand => new Command(() =>
        {
            this.navigationService.PushAsync(new AboutPage { BindingContext = new AboutViewModel() }, false);
        });

        public ICommand QuitTappedCommand => new Command(async () =>
        {
            // The app closes only when the user picks the yes button of the confirmation.
            if (await this.dialogService.DisplayAlertAsync(this.application.GetProductName(), Locale.Instance.menu_quit_confirmation, Locale.Instance.dialog_yes, Locale.Instance.dialog_no))
            {
                this.application.CloseApp();
            }
        });

        public void Dispose()
        {
            // Removes the subscription made in the constructor.
            MessagingCenter.Unsubscribe<object, PagerEventArgs>(this, "SELECTED_PAGER_CHANGED");
        }

        private void Refresh()
        {
            // Assigning through the setter raises PropertyChanged only if the name differs.
            this.SelectedPagerName = this.settings.PagerName;
        }
    }
}
