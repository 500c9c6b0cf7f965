using System.Linq;
using System.Threading.Tasks;
using Fendemex.Mobile.Squad.BusinessLogic.Feedback;
using Xunit;

namespace Fendemex.Mobile.Squad.Tests
{
    public class FeedbackManagerTests
    {
        const byte Queued = 0, SentSuccessfully = 1;

        [Fact]
        public async Task StoresForwardsAndReportsPagerFeedback()
        {
            using (var app = new TestApp())
            {
                await app.ConnectPagerAsync();

                app.SimulatedPager.SendFeedback("alarm.example", 4711, "Coming, 5 min");

                await TestApp.Until(() => app.SimulatedPager.FeedbackStatuses.Count == 1);
                Assert.Equal(new[] { SentSuccessfully }, app.SimulatedPager.FeedbackStatuses);
                var sent = Assert.Single(app.Server.State.Feedback);
                Assert.Equal(("alarm.example", 4711, "Coming, 5 min", app.SimulatedPager.SerialNumber), (sent.Hostname, sent.Port, sent.Payload, sent.PagerSerialNumber));
                var stored = Assert.Single(await app.FeedbackRepository.GetAllAsync());
                Assert.Equal((FeedbackStatus.Delivered, FeedbackStatus.Delivered, "Coming, 5 min"), (stored.Status, stored.ReportedStatus, stored.Payload));
            }
        }

        [Fact]
        public async Task StaysQueuedWhileOfflineAndGoesOutWhenTheNetworkReturns()
        {
            using (var app = new TestApp())
            {
                await app.ConnectPagerAsync();
                app.LoseNetwork();

                app.SimulatedPager.SendFeedback("alarm.example", 4711, "Not coming");

                await TestApp.Until(() => app.SimulatedPager.FeedbackStatuses.Count == 1);
                Assert.Equal(new[] { Queued }, app.SimulatedPager.FeedbackStatuses);
                Assert.Equal(FeedbackStatus.Queued, Assert.Single(await app.FeedbackRepository.GetAllAsync()).Status);

                // The retry delay is 10 s; the returning network sends it at once.
                app.ReturnNetwork();

                await TestApp.Until(() => app.SimulatedPager.FeedbackStatuses.Count == 2, 5);
                Assert.Equal(new[] { Queued, SentSuccessfully }, app.SimulatedPager.FeedbackStatuses);
                Assert.Equal("Not coming", Assert.Single(app.Server.State.Feedback).Payload);
                Assert.Equal(FeedbackStatus.Delivered, (await app.FeedbackRepository.GetAllAsync()).Single().ReportedStatus);
            }
        }
    }
}
