/*
 * Boots the app and checks what it shows and leaves on the phone at start, when a saved pager
 * reconnects, and when the user quits. The ongoing status notification is looked up under one
 * fixed id in the phone's notification table. Its text is compared with the application status,
 * which is resolved from Splat anew on each access.
 */
using System.IO;
using System.Linq;
using Fendemex.Mobile.Squad.BusinessLogic;
using Fendemex.Mobile.Squad.UI;
using Fendemex.Mobile.Squad.UI.Menu;
using Splat;
using Stubs.Android;
using Xamarin.Forms;
using Xunit;

namespace Fendemex.Mobile.Squad.Android.Tests
{
    public class StartupTests : AppTest
    {
        /// <summary>
        /// Key of the app's status notification in Phone.Notifications; every test here reads the
        /// notification under this id.
        /// </summary>
        private const int StatusNotificationId = 10000;

        private static ApplicationStatus Status => Locator.Current.GetService<IApplicationStatus>().Current;

        [Fact]
        public void AppStartsWithMenuTabsStatusNotificationAndRuntimeLog()
        {
            Boot();

            var main = Assert.IsType<MainPage>(MainPage);
            Assert.IsType<MenuPage>(main.Master);
            Assert.IsType<TabPage>(((NavigationPage)main.Detail).RootPage);
            Assert.False(Settings.DisableAutostart);

            // With no saved pager, the status settles on PagerNotSelected, which goes with the red
            // logo icon checked below.
            WaitFor(() => Status.Is(ApplicationStatusFlag.PagerNotSelected), "the not-selected status");
            var notification = Phone.Notifications[StatusNotificationId];
            Assert.True(notification.Ongoing);
            Assert.Equal(Status.Text, notification.Text);
            Assert.Equal(Resource.Drawable.icon_logo_red_24, notification.SmallIcon);
            // With no change to alert about, the status goes on the quiet default channel.
            Assert.Equal("fendemex.mobile.squad.android", notification.ChannelId);
            // Start-up must have written a runtime.log in the data directory with a line from the
            // main activity's OnCreate.
            Assert.Contains(File.ReadAllLines(Path.Combine(Phone.DataDirectory, "runtime.log")), line => line.Contains("MainActivity") && line.Contains("OnCreate"));
        }

        [Fact]
        public void SavedPagerIsReconnectedAndTheNotificationTurnsReady()
        {
            BootWithSavedPager();

            WaitFor(() => Pager.IsConnected, "the saved pager to be connected");
            // The small icon changing to the background icon marks the ready notification.
            // TryGetValue keeps the wait from throwing before the notification exists.
            WaitFor(() => Phone.Notifications.TryGetValue(StatusNotificationId, out var n) && n.SmallIcon == Resource.Drawable.icon_background_24, "the ready notification");
            Assert.True(Status.Is(ApplicationStatusFlag.Ready));
            Assert.Equal(Status.Text, Phone.Notifications[StatusNotificationId].Text);
            Assert.Equal(Pager.SerialNumber, Settings.PagerSerial);
        }

        [Fact]
        public void QuitConfirmedStopsServiceDisconnectsPagerAndFinishesActivity()
        {
            BootWithSavedPager();
            WaitFor(() => Pager.IsConnected, "the saved pager to be connected");
            // Every alert is answered with true, which confirms the quit dialog.
            Phone.AnswerAlert = alert => true;

            Tap(((MainPage)MainPage).Master, "lblMenuInfoQuit");

            WaitFor(() => Phone.Activities.Count == 0, "the activity to finish");
            WaitFor(() => !Pager.IsConnected, "the pager to be disconnected");
            Assert.Empty(Phone.Services);
            Assert.False(Phone.Notifications.ContainsKey(StatusNotificationId));
            // Quitting turns autostart off, which the first start-up test sees as still on.
            Assert.True(Settings.DisableAutostart);
        }
    }
}
