/*
 * Exposes application details for an About screen, read once from services resolved through
 * Locator, plus a gateway URL kept current by "BASE_URL_CHANGED" messages. Dispose removes the
 * message subscription made in the constructor, so it should be called when the model is no longer
 * used.
 */
using System;
using System.Windows.Input;
using Splat;
using Fendemex.Mobile.Squad.BusinessLogic;
using Fendemex.Mobile.Squad.BusinessLogic.Settings;
using Fendemex.Mobile.Squad.UI.Common;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Settings
{
    internal class AboutViewModel : ViewModelBase, IDisposable
    {
        private readonly INavigationService navigationService =
            Locator.Current.GetService<INavigationService>();

        private string gatewayUrl;

        public AboutViewModel()
        {
            var app = Locator.Current.GetService<IApplication>();
            var settings = Locator.Current.GetService<ISquadSettings>();
            ProductName = app.GetProductName();
            Company = app.GetCompany();
            AppVersion = $"{app.GetVersion()} {app.GetConfiguration()}";
            Copyright = app.GetCopyright();
            GatewayUrl = settings.BaseUrl;
            // Runs after the initial assignment, so any later message replaces settings.BaseUrl in
            // the bound view.
            MessagingCenter.Subscribe<object, string>(this, "BASE_URL_CHANGED", (_, newBaseUrl) => { GatewayUrl = newBaseUrl; });
        }

        public string ProductName { get; }

        public string AppVersion { get; }

        public string Company { get; }

        public string Copyright { get; }

        public string GatewayUrl
        {
            get => gatewayUrl;
            private set
            {
                // Ordinal equality skips the notification when the same URL, or null twice,
                // arrives again.
                if (string.Equals(gatewayUrl, value, StringComparison.Ordinal))
                {
                    return;
                }

                gatewayUrl = value;
                OnPropertyChanged(nameof(GatewayUrl));
            }
        }

        /// <summary>
        /// Each read of this property builds a new Command, and the result of PushAsync is
        /// discarded.
        /// </summary>
        public ICommand AnalysisReportCommand => new Command(() =>
        {
            navigationService.PushAsync(new AnalysisReportPage { BindingContext = new AnalysisReportViewModel() }, false);
        });

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<object, string>(this, "BASE_URL_CHANGED");
        }
    }
}
