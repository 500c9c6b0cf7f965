/*
 * Performs page navigation against the app's main page, logging and tracking each step with the
 * same message. Regular pushes and pops go through the NavigationPage in the MainPage's Detail,
 * and modal ones go through the main page's Navigation. SetCurrentTab selects a child of the
 * TabPage at the root of that NavigationPage. The casts require Application.Current.MainPage to be
 * a MainPage whose Detail is a NavigationPage; otherwise they throw InvalidCastException.
 */
using System.Linq;
using System.Threading.Tasks;
using Fendemex.Log.Slf4Net;
using Fendemex.Mobile.Squad.Core.Logs;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Common
{
    public class NavigationService : INavigationService
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(NavigationService));

        public Task PushAsync(Page page, bool animated = false)
        {
            var mainPage = (MainPage) Application.Current.MainPage;
            var detailPage = (NavigationPage) mainPage.Detail;
            // IsPresented is cleared before pushing, and SetCurrentTab clears it after switching
            // tabs.
            mainPage.IsPresented = false;

            var message = "Pushing " + page.GetType().FullName;
            log.Info(message);
            
            Telemetry.Track(message);

            return detailPage.PushAsync(page, animated);
        }

        public async Task PopAsync(bool animated = false)
        {
            var detailPage = (NavigationPage)((MainPage)Application.Current.MainPage).Detail;
            Page pagedRemoved = await detailPage.PopAsync(animated);
            
            // The message tolerates a null popped page.
            var message = "Popped " + pagedRemoved?.GetType().FullName;
            log.Info(message);
            
            Telemetry.Track(message);
        }

        public async Task PushModalAsync(Page page, bool animated = false)
        {
            var message = "Pushing modally " + page.GetType().FullName;
            log.Info(message);
            
            Telemetry.Track(message);

            var mainPage = (MainPage) Application.Current.MainPage;
            await mainPage.Navigation.PushModalAsync(page, animated);
        }

        public async Task PopModalAsync(bool animated = false)
        {
            var pageRemoved = await Application.Current.MainPage.Navigation.PopModalAsync(animated);

            var message = "Popped modally " + pageRemoved.GetType().FullName;
            log.Info(message);
            
            Telemetry.Track(message);
        }
        
        public void SetCurrentTab<TTab>() where TTab : Page
        {
            var mainPage = (MainPage) Application.Current.MainPage;
            var tabPage = (TabPage) ((NavigationPage) mainPage.Detail).RootPage;
            
            var message = "Setting current tab to " + typeof(TTab).FullName;
            log.Info(message);

            Telemetry.Track(message);

            // Single throws unless exactly one child is a TTab or derives from it.
            tabPage.CurrentPage = tabPage.Children.OfType<TTab>().Single();
            mainPage.IsPresented = false;
        }
    }
}
