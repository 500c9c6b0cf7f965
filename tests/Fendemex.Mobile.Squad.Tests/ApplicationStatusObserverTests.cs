using System.Threading.Tasks;
using Fendemex.Mobile.Squad.BusinessLogic;
using Xamarin.Essentials;
using Xunit;

namespace Fendemex.Mobile.Squad.Tests
{
    public class ApplicationStatusObserverTests
    {
        /// <summary>
        /// Worsening changes wait 15 s unless an error clears at the same time, so each worse
        /// status here arrives together with a cleared one.
        /// </summary>
        [Fact]
        public async Task ReportsNotSelectedGatewayBluetoothOffAndReady()
        {
            using (var app = new TestApp())
            {
                Assert.Equal(ApplicationStatusFlag.PagerNotSelected, app.Status.Current.Status);
                Assert.Equal(Locale.Instance.pagerstatus_pager_notselected, app.Status.Current.Text);

                // Offline while the pager becomes ready: the pager error clears, the gateway
                // error shows.
                DeviceNetwork.Access = NetworkAccess.None;
                var pager = await app.ConnectPagerAsync();
                await TestApp.Until(() => app.Status.Current.Status == ApplicationStatusFlag.GatewayNotReachable);
                Assert.Equal(Locale.Instance.pagerstatus_gateway_notreachable, app.Status.Current.Text);
                Assert.Equal(pager.Name, app.Status.Current.Title);

                // Bluetooth off while the network returns.
                app.Radio.IsBluetoothOn = false;
                DeviceNetwork.Access = NetworkAccess.Internet;
                await TestApp.Until(() => app.Status.Current.Status == ApplicationStatusFlag.BluetoothOff);
                Assert.Equal(Locale.Instance.pagerstatus_bluetooth_off, app.Status.Current.Text);

                // Bluetooth on: the pager reconnects and is ready.
                app.Radio.IsBluetoothOn = true;
                await TestApp.Until(() => app.Status.Current.Status == ApplicationStatusFlag.Ready);
                Assert.Equal(Locale.Instance.pagerstatus_pager_ready, app.Status.Current.Text);
            }
        }
    }
}
