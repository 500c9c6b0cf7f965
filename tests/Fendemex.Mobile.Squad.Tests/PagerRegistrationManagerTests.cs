using System.Threading.Tasks;
using Stubs.Server;
using Xunit;

namespace Fendemex.Mobile.Squad.Tests
{
    public class PagerRegistrationManagerTests
    {
        const int Droid = 2;

        [Fact]
        public async Task RegistersTheReadyPagerAndAgainAfterABaseUrlChange()
        {
            using (var app = new TestApp())
            {
                app.Push.Register();
                Assert.Empty(app.Server.State.Registrations);

                await app.ConnectPagerAsync();

                var key = (app.SimulatedPager.SerialNumber, PushService.Token);
                await TestApp.Until(() => app.Server.State.Registrations.ContainsKey(key));
                var registration = app.Server.State.Registrations[key];
                Assert.Equal((app.SimulatedPager.PagerId, Droid, "1.0"), (registration.PagerId, registration.Platform, registration.AppVersion));

                using (var otherServer = ServerApp.Start("http://127.0.0.1:0"))
                {
                    app.Settings.BaseUrl = otherServer.Url + "/org/gateway";

                    await TestApp.Until(() => otherServer.State.Registrations.ContainsKey(key));
                }
            }
        }
    }
}
