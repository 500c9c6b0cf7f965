/*
 * Starts the application: puts the shared Locale object into the app resources under "Locale" for
 * bindings, builds the main page, and reports start, sleep and resume to telemetry.
 */
using Fendemex.Mobile.Squad.Core.Logs;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            Resources.Add("Locale", Locale.Instance);

            MainPage = new UI.MainPage();
        }

        protected override void OnStart()
        {
            Telemetry.Track("OnStart");
        }

        protected override void OnSleep()
        {
            Telemetry.Track("OnSleep");
            // Subscribers must register with sender type object to receive these messages.
            MessagingCenter.Send<object>(this, "ON_SLEEP");
        }

        protected override void OnResume()
        {
            Telemetry.Track("OnResume");
            MessagingCenter.Send<object>(this, "ON_RESUME");
        }
    }
}
