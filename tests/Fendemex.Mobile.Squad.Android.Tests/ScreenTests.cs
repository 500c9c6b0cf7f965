/*
 * Drives the booted app through its page tree and menu, and checks what each screen shows against
 * the simulated pagers, the phone and the server. The static properties walk from the root
 * MainPage to its NavigationPage detail and on to the TabPage. They are read fresh on every use,
 * so they follow wherever the app has navigated. The pager manager comes from Splat's locator, so
 * selecting or connecting through it acts on the state the app resolves. Each test boots the app
 * itself, with or without a saved pager, and waits for conditions to hold rather than sleeping.
 */
using System.Collections;
using System.Linq;
using Arendi.BleLibrary.Simulation;
using Fendemex.Mobile.Squad.Bluetooth;
using Fendemex.Mobile.Squad.Bluetooth.Extensions;
using Fendemex.Mobile.Squad.Bluetooth.Pagers;
using Fendemex.Mobile.Squad.BusinessLogic.Feedback;
using Fendemex.Mobile.Squad.UI;
using Fendemex.Mobile.Squad.UI.Customization;
using Fendemex.Mobile.Squad.UI.Feedback;
using Fendemex.Mobile.Squad.UI.MySquad;
using Fendemex.Mobile.Squad.UI.Settings;
using Fendemex.Mobile.Squad.UI.Terminals;
using Splat;
using Stubs.Android;
using Stubs.Server;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace Fendemex.Mobile.Squad.Android.Tests
{
    public class ScreenTests : AppTest
    {
        private static MainPage Main => (MainPage)MainPage;

        private static NavigationPage Detail => (NavigationPage)Main.Detail;

        private static TabPage Tabs => (TabPage)Detail.RootPage;

        private static IPagerManager PagerManager => Locator.Current.GetService<IPagerManager>();

        /// <summary>
        /// False while no pager is selected, because the null-conditional gives null, which never
        /// equals Ready.
        /// </summary>
        private static bool PagerReady => PagerManager.SelectedPager?.State == PagerState.Ready;

        /// <summary>
        /// The cast fails when the resource under this key is missing or is not a Color, so a
        /// renamed resource fails the test here.
        /// </summary>
        private static Color ColorResource(string key) => (Color)Xamarin.Forms.Application.Current.Resources[key];

        [Fact]
        public void TerminalsTabSelectionConnectsThePagerAndDropsThePreviousOne()
        {
            Boot();
            SelectOnTerminalsTab(Pager);
            WaitFor(() => PagerReady && Pager.IsConnected, "the selected pager to be ready");
            Assert.IsType<MySquadPage>(Tabs.CurrentPage);
            // Kept so its state can still be checked after the manager has moved on to the other
            // pager.
            var previous = PagerManager.SelectedPager;

            // Switching to a second pager from the radio must end the first link rather than keep
            // both.
            var other = Radio.Pagers[1];
            SelectOnTerminalsTab(other);

            WaitFor(() => PagerReady && PagerManager.SelectedPager.Name == other.Name && other.IsConnected, "the other pager to be ready");
            // The old link dropping is waited for on its own, apart from the new pager becoming
            // ready.
            WaitFor(() => !Pager.IsConnected && previous.State == PagerState.Idle, "the previous pager's link to drop");
            Assert.False(previous.IsActive);
        }

        [Fact]
        public void MySquadButtonAsksForAPagerThenOpensTheReadyPagersConfiguration()
        {
            Boot();
            // Single fails the test if the My Squad tab is missing or has more than one button
            // with this automation id.
            var button = Tabs.Children.OfType<MySquadPage>().Single().Descendants().OfType<Button>().Single(b => b.AutomationId == "btnMySquad");
            Assert.Equal(Locale.Instance.mysquad_button_selectpager, button.Text);
            Assert.Equal(ColorResource("ButtonGrayColor"), button.BackgroundColor);

            // Connects by UUID and name, as a saved pager would, without going through the
            // Terminals list.
            PagerManager.ConnectToPager(new Uuid(Pager.Uuid), Pager.Name);

            WaitFor(() => button.Text == Locale.Instance.mysquad_button_readconfiguration, "the read configuration button");
            Assert.Equal(ColorResource("ButtonBlueColor"), button.BackgroundColor);
            // Running the command while a pager is ready switches the tab to the customization
            // page, whose content is the configuration list.
            OnMain(() => button.Command.Execute(null));
            var list = (ListView)Assert.IsType<CustomizationPage>(Tabs.CurrentPage).Content;

            // The tab reads the pager's configuration now; no read may outlive the app.
            WaitFor(() => !list.IsRefreshing && ((ICollection)list.ItemsSource)?.Count > 0, "the configuration read");
        }

        [Fact]
        public void FeedbackLogListsThePagersFeedbackNewestFirst()
        {
            // Waits for the ready pager and its saved serial before any feedback is sent.
            BootWithSavedPager();
            WaitFor(() => PagerReady && Settings.PagerSerial == Pager.SerialNumber, "the pager to be ready");
            Pager.SendFeedback("ops.example", 4000, "first");
            // Waiting for each forward keeps the two arrivals in a known order, which the
            // newest-first check below depends on.
            WaitFor(() => Server.State.Feedback.Count == 1, "the first feedback to be forwarded");
            Pager.SendFeedback("ops.example", 4000, "second");
            WaitFor(() => Server.State.Feedback.Count == 2, "the second feedback to be forwarded");

            Tap(Main.Master, "lblMenuProtocolFeedback");

            var list = (ListView)Assert.IsType<FeedbackListPage>(Detail.CurrentPage).Content;
            WaitFor(() => list.ItemsSource != null, "the feedback list");
            // "second" was sent last, so it must be listed first.
            Assert.Equal(new[] { "second", "first" }, list.ItemsSource.Cast<FeedbackItemDto>().Select(item => item.Payload));
        }

        [Fact]
        public void MenuNotificationOpensTheSystemScreenAndHomeReturnsToMySquad()
        {
            Boot();
            // Starts from the Terminals tab so the Home entry has a tab to switch back from.
            OnMain(() => Tabs.CurrentPage = Tabs.Children.OfType<TerminalsPage>().Single());

            Tap(Main.Master, "lblMenuSettingsNotification");

            // The notification entry leaves the app for the Android notification settings screen
            // of this package, found among the intents the phone recorded.
            var intent = Assert.Single(Phone.Intents, i => i.Action == "android.settings.APP_NOTIFICATION_SETTINGS");
            Assert.Equal(Phone.PackageName, intent.Extras["android.provider.extra.APP_PACKAGE"]);
            // No page is pushed inside the app, so the tabs stay the current detail page.
            Assert.Same(Tabs, Detail.CurrentPage);

            Tap(Main.Master, "lblMenuHome");

            Assert.IsType<MySquadPage>(Tabs.CurrentPage);
        }

        [Fact]
        public void AboutShowsTheGatewayUrlAndFollowsARedirect()
        {
            BootWithSavedPager();
            // The About page is opened only once the serial and the push token are in place.
            WaitFor(() => Settings.PagerSerial == Pager.SerialNumber && !string.IsNullOrEmpty(Settings.PushDeviceId), "the pager's serial and the push token");
            Tap(Main.Master, "lblMenuInfoAbout");
            var labels = Assert.IsType<AboutPage>(Detail.CurrentPage).Descendants().OfType<Label>().ToList();
            Assert.Contains(labels, label => label.Text == Server.Url + "/gateway");

            // Port 0 lets the system pick a free port, and the new server's Url reports it.
            using (var moved = ServerApp.Start("http://127.0.0.1:0"))
            {
                // From here the first server answers with a redirect to the new server's /org/
                // path.
                Server.State.RedirectTo = moved.Url + "/org/";
                // Going offline and back online gives the app a connectivity change. After it, the
                // label is expected to show the redirect target with gateway/ appended.
                DeviceNetwork.Access = NetworkAccess.None;
                DeviceNetwork.Access = NetworkAccess.Internet;

                WaitFor(() => labels.Any(label => label.Text == moved.Url + "/org/gateway/"), "the new gateway URL");

                // The registration follows to the new gateway; waiting for it leaves no request running.
                WaitFor(() => moved.State.Registrations.Any(), "the registration at the new gateway");
            }
        }

        /// <summary>Opens the Terminals tab, waits until it lists the pager and taps its row.</summary>
        private static void SelectOnTerminalsTab(SimulatedPager pager)
        {
            var terminals = Tabs.Children.OfType<TerminalsPage>().Single();
            var list = (ListView)terminals.Content;
            OnMain(() => Tabs.CurrentPage = terminals);

            ViewCell row = null;
            // The lookup repeats on each poll because rows appear only once the pager has been
            // discovered. Each cell is expected to hold exactly one label, carrying the pager's
            // name.
            WaitFor(() =>
            {
                OnMain(() => row = list.TemplatedItems.Cast<ViewCell>().FirstOrDefault(cell => cell.View.Descendants().OfType<Label>().Single().Text == pager.Name));
                return row != null;
            }, pager.Name + " in the list");
            // Sets the matching cell's bound item as the selection, as a tap on that row would.
            OnMain(() => list.SelectedItem = row.BindingContext);
        }
    }
}
