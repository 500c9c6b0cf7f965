using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Fendemex.Mobile.Squad.BusinessLogic.Hybrid;
using Fendemex.Mobile.Squad.UI.Hybrid;
using Stubs.Server;
using Xamarin.Forms;
using Xunit;

namespace Fendemex.Mobile.Squad.Tests
{
    public class HybridManagerTests
    {
        const int Received = 1;

        [Fact]
        public async Task SendsPushAndPendingAlertsToThePagerAndReportsThemOnce()
        {
            using (var app = new TestApp(new Dictionary<string, int> { { "HybridRetryDelayInSeconds", 1 } }))
            {
                await app.ConnectPagerAsync();
                app.Server.State.PendingAlerts.Enqueue(new PendingAlert(app.SimulatedPager.SerialNumber, "2001", "Pending alert", 41, DateTime.UtcNow.AddMinutes(-1)));

                app.Push.Deliver(new Dictionary<string, string> { { "E", "HyAl" }, { "M", "Fire alarm" }, { "R", "42" }, { "I", "1001" } });

                await TestApp.Until(() => app.Server.State.RequestStates.Count == 2);
                Assert.Equal(Received, app.Server.State.RequestStates[41]);
                Assert.Equal(Received, app.Server.State.RequestStates[42]);
                var stored = (await app.HybridRepository.GetAllAsync()).OrderBy(x => x.Id).ToList();
                Assert.Equal(new long[] { 41, 42 }, stored.Select(x => x.Id));
                Assert.All(stored, x => Assert.Equal((MessageStatus.Delivered, MessageStatus.Delivered), (x.Status, x.ReportedStatus)));

                // Delivered alerts are done: no retry sends them again.
                await Task.Delay(TimeSpan.FromSeconds(2.5));
                Assert.Equal(
                    new[] { ("1001", "Fire alarm"), ("2001", "Pending alert") },
                    app.SimulatedPager.Messages.Select(x => (x.AddressIdentifier, x.Content)).OrderBy(x => x.Item1));
            }
        }

        [Fact]
        public async Task HybridLogShowsAnAlertsDetails()
        {
            using (var app = new TestApp())
            {
                await app.ConnectPagerAsync();
                app.Push.Deliver(new Dictionary<string, string> { { "E", "HyAl" }, { "M", "Fire alarm" }, { "R", "42" }, { "I", "1001" } });
                await TestApp.Until(() => app.Server.State.RequestStates.Count == 1);

                HybridListViewModel list = null;
                app.OnUi(_ => list = new HybridListViewModel());
                await TestApp.Until(() => list.Items?.Count == 1);

                app.OnUi(ui =>
                {
                    list.ItemTappedCommand.Execute(list.Items[0]);

                    var navigation = (NavigationPage)((UI.MainPage)ui.MainPage).Detail;
                    var detail = Assert.IsType<HybridDetailPage>(navigation.CurrentPage);
                    Assert.Same(list.Items[0], detail.BindingContext);
                });
            }
        }
    }
}
