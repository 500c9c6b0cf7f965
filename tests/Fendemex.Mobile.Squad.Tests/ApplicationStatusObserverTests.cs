using Fendemex.Mobile.Squad.Android.Tests;
using Fendemex.Mobile.Squad.Bluetooth;
using Fendemex.Mobile.Squad.Bluetooth.Extensions;
using Fendemex.Mobile.Squad.Bluetooth.Pagers;
using Fendemex.Mobile.Squad.BusinessLogic;
using Splat;
using Xamarin.Essentials;
using Xunit;

namespace Fendemex.Mobile.Squad.Tests
{
    public class ApplicationStatusObserverTests : AppTest
    {
        private static ApplicationStatus Status => Locator.Current.GetService<IApplicationStatus>().Current;

        /// <summary>
        /// Worsening changes wait 15 s unless an error clears at the same time, so each worse
        /// status here arrives together with a cleared one.
        /// </summary>
        [Fact]
        public void ReportsNotSelectedGatewayBluetoothOffAndReady()
        {
            Boot();
            WaitFor(() => Status.Status == ApplicationStatusFlag.PagerNotSelected, "the not-selected status");
            Assert.Equal(Locale.Instance.pagerstatus_pager_notselected, Status.Text);

            // Offline while the pager becomes ready: the pager error clears, the gateway error shows.
            DeviceNetwork.Access = NetworkAccess.None;
            Locator.Current.GetService<IPagerManager>().ConnectToPager(new Uuid(Pager.Uuid), Pager.Name);
            WaitFor(() => Status.Status == ApplicationStatusFlag.GatewayNotReachable, "the gateway status");
            Assert.Equal((Locale.Instance.pagerstatus_gateway_notreachable, Pager.Name), (Status.Text, Status.Title));

            // Bluetooth off while the network returns.
            Radio.IsBluetoothOn = false;
            DeviceNetwork.Access = NetworkAccess.Internet;
            WaitFor(() => Status.Status == ApplicationStatusFlag.BluetoothOff, "the Bluetooth status");
            Assert.Equal(Locale.Instance.pagerstatus_bluetooth_off, Status.Text);

            // Bluetooth on: the pager reconnects and is ready.
            Radio.IsBluetoothOn = true;
            WaitFor(() => Status.Status == ApplicationStatusFlag.Ready, "the ready status");
            Assert.Equal(Locale.Instance.pagerstatus_pager_ready, Status.Text);
        }
    }
}
