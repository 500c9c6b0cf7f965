using System;
using System.Linq;
using Fendemex.Mobile.Squad.Android.Tests;
using Fendemex.Mobile.Squad.BusinessLogic.Feedback;
using Fendemex.Mobile.Squad.BusinessLogic.Settings;
using Splat;
using Stubs.AndroidHost;
using Stubs.Server;
using Xamarin.Essentials;
using Xunit;

namespace Fendemex.Mobile.Squad.Tests
{
    public class FeedbackManagerTests : AppTest
    {
        /// <summary>
        /// The status bytes the pager receives, as recorded in Pager.FeedbackStatuses.
        /// </summary>
        private const byte Queued = 0, SentSuccessfully = 1, ConnectionError = 177;

        /// <summary>
        /// Null until the app has stored the item; SingleOrDefault throws if more than one is
        /// stored, so each test expects exactly one.
        /// </summary>
        private static FeedbackItemDto Stored => Locator.Current.GetService<IFeedbackRepository>().GetAllAsync().Result.SingleOrDefault();

        /// <summary>
        /// The saved pager's serial appearing in the settings is taken as the sign that the
        /// connection is up before any feedback is sent.
        /// </summary>
        private void BootWithReadyPager()
        {
            BootWithSavedPager();
            WaitFor(() => Settings.PagerSerial == Pager.SerialNumber, "the pager to be ready");
        }

        [Fact]
        public void StoresForwardsAndReportsPagerFeedback()
        {
            BootWithReadyPager();

            Pager.SendFeedback("alarm.example", 4711, "Coming, 5 min");

            WaitFor(() => Stored?.ReportedStatus == FeedbackStatus.Delivered, "the reported feedback in the database");
            Assert.Equal((FeedbackStatus.Delivered, "Coming, 5 min"), (Stored.Status, Stored.Payload));
            Assert.Equal(new[] { SentSuccessfully }, Pager.FeedbackStatuses);
            var sent = Assert.Single(Server.State.Feedback);
            Assert.Equal(("alarm.example", 4711, "Coming, 5 min", Pager.SerialNumber), (sent.Hostname, sent.Port, sent.Payload, sent.PagerSerialNumber));
        }

        [Fact]
        public void ReportsAConnectionErrorWhenForwardingTimesOut()
        {
            // Stored before Boot, as the saved pager is. A timeout of zero makes forwarding fail
            // at once, so the server never receives anything.
            _ = new SquadSettings { FeedbackForwardTimeoutInSeconds = 0 };
            BootWithReadyPager();

            Pager.SendFeedback("alarm.example", 4711, "Coming, 5 min");

            WaitFor(() => Stored?.ReportedStatus == FeedbackStatus.Timeout, "the timed-out feedback in the database");
            Assert.Equal(new[] { ConnectionError }, Pager.FeedbackStatuses);
            Assert.Empty(Server.State.Feedback);
        }

        /// <summary>
        /// Offline, the gateway cannot be reached. The retry delay is 10 s; the returning network
        /// sends the feedback at once.
        /// </summary>
        [Fact]
        public void StaysQueuedWhileOfflineAndGoesOutWhenTheNetworkReturns()
        {
            // A separate server lets the gateway be stopped and restarted on the same address,
            // while BaseUrl points away from the AppTest server.
            var gateway = ServerApp.Start("http://127.0.0.1:0");
            Preferences.Set("BaseUrl", gateway.Url + "/gateway");
            BootWithReadyPager();
            DeviceNetwork.Access = NetworkAccess.None;
            // The gateway stops after boot, so no server answers at that address until it is
            // started again.
            gateway.Dispose();

            Pager.SendFeedback("alarm.example", 4711, "Not coming");

            WaitFor(() => Stored?.ReportedStatus == FeedbackStatus.Queued, "the queued feedback in the database");
            Assert.Equal(new[] { Queued }, Pager.FeedbackStatuses);
            // The new server listens on the same URL, so the app's BaseUrl still fits. Its fresh
            // state holds only feedback that arrives after the restart.
            using (var returned = ServerApp.Start(gateway.Url))
            {
                DeviceNetwork.Access = NetworkAccess.Internet;

                // Five seconds is shorter than the 10 s retry delay, so delivery within this wait
                // must come from the network change and not from a retry.
                Assert.True(Launcher.WaitFor(() => Stored.ReportedStatus == FeedbackStatus.Delivered, TimeSpan.FromSeconds(5)), "The feedback did not go out when the network returned");
                Assert.Equal(new[] { Queued, SentSuccessfully }, Pager.FeedbackStatuses);
                Assert.Equal("Not coming", Assert.Single(returned.State.Feedback).Payload);
            }
        }
    }
}
