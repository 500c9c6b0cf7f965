using Fendemex.Mobile.Squad.Android.Tests;
using Fendemex.Mobile.Squad.Bluetooth;
using Fendemex.Mobile.Squad.Bluetooth.Extensions;
using Fendemex.Mobile.Squad.Bluetooth.Pagers;
using Splat;
using Stubs.Push;
using Stubs.Server;
using Xunit;

namespace Fendemex.Mobile.Squad.Tests
{
    public class PagerRegistrationManagerTests : AppTest
    {
        private const int Droid = 2;

        /// <summary>
        /// The token is awaited before the pager connects: a token that arrives while the pager
        /// turns ready can be left out of both registrations.
        /// </summary>
        [Fact]
        public void RegistersTheReadyPagerAndAgainAfterABaseUrlChange()
        {
            Boot();
            var token = PushTransport.GetTokenAsync().Result;
            WaitFor(() => Settings.PushDeviceId == token, "the token in the settings");
            Assert.Empty(Server.State.Registrations);

            Locator.Current.GetService<IPagerManager>().ConnectToPager(new Uuid(Pager.Uuid), Pager.Name);

            var key = (Pager.SerialNumber, token);
            WaitFor(() => Server.State.Registrations.ContainsKey(key), "the pager's registration");
            var registration = Server.State.Registrations[key];

            // The app's version is the manifest's versionName and versionCode.
            Assert.Equal((Pager.PagerId, Droid, "1.0.1"), (registration.PagerId, registration.Platform, registration.AppVersion));

            using (var otherServer = ServerApp.Start("http://127.0.0.1:0"))
            {
                Settings.BaseUrl = otherServer.Url + "/org/gateway";

                WaitFor(() => otherServer.State.Registrations.ContainsKey(key), "the registration at the new gateway");
            }
        }
    }
}
