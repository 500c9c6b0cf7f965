/*
 * Builds the root layout: a side menu bound to a MenuViewModel and a navigation stack rooted at a
 * TabPage bound to a TabPageViewModel. Each page popped off that stack is logged, tracked,
 * detached from its view model and disposed together with it.
 */
using System;
using Fendemex.Log.Slf4Net;
using Fendemex.Mobile.Squad.Core.Logs;
using Fendemex.Mobile.Squad.UI.Menu;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : MasterDetailPage, IDisposable
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(MainPage));

        private NavigationPage navigationPage;
        private TabPageViewModel tabPageViewModel;

        public MainPage()
        {
            Master = new MenuPage()
            {
                BindingContext = new MenuViewModel()
            };
            navigationPage = new NavigationPage(
                new TabPage()
                {
                    BindingContext = tabPageViewModel = new TabPageViewModel()
                }
            );
            navigationPage.Popped += NavigationPagePopped;

            if (Device.RuntimePlatform == Device.Android)
            {
                navigationPage.BarBackgroundColor = (Color) Application.Current.Resources["NavigationBarColor"];
            }

            Detail = navigationPage;
        }

        private void NavigationPagePopped(object sender, NavigationEventArgs args)
        {
            var page = args.Page;
            var viewModel = page.BindingContext;

            string msg = $"Popped {page.GetType().FullName}";
            log.Info(msg);
            Telemetry.Track(msg);

            // Clearing the context first detaches the page's bindings before its view model is
            // disposed.
            page.BindingContext = null;
            (page as IDisposable)?.Dispose();
            (viewModel as IDisposable)?.Dispose();
        }

        public void Dispose()
        {
            // The handler stays attached until the asynchronous pop to root finishes; the tab view
            // model is disposed at once without waiting.
            navigationPage?.PopToRootAsync().ContinueWith(_ =>
            {
                navigationPage.Popped -= NavigationPagePopped;
                navigationPage = null;
            });
            tabPageViewModel?.Dispose();
            tabPageViewModel = null;
        }
    }
}
