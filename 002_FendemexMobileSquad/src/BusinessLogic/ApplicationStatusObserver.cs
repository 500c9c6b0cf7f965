/*
 * Derives the app's combined status from the Bluetooth state, the selected pager and network
 * availability, and publishes changes through MessagingCenter. Each subscribed MessagingCenter
 * notification triggers RefreshAsync, which recomputes all flags from scratch and hands a new
 * ApplicationStatus to the hysteresis as its requested state. The hysteresis is given
 * ShouldDelayChange and raises DelayedChange. After construction, the handler for DelayedChange is
 * the only place where Current changes and ApplicationStatusChanged is sent. CreateStatus compares
 * against Current, so its choice of text depends on the last published status, not the last
 * requested one.
 */
using System;
using System.Threading.Tasks;
using Fendemex.Mobile.Squad.Bluetooth;
using Fendemex.Mobile.Squad.Bluetooth.Extensions;
using Fendemex.Mobile.Squad.Bluetooth.Pagers;
using Fendemex.Mobile.Squad.Core;
using Fendemex.Mobile.Squad.Core.Extensions;
using Fendemex.Mobile.Squad.Server.Network;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.BusinessLogic
{
    public class ApplicationStatusObserver : IApplicationStatus
    {
        #region Constants

        /// <summary>
        /// This is the number of seconds handed to the hysteresis as its delay.
        /// </summary>
        private const int NotificationDelaySeconds = 15;
        private const ApplicationStatusFlag InitialStatus = ApplicationStatusFlag.PagerNotSelected;

        #endregion


        #region Fields

        private readonly IBluetoothManager bluetoothManager;
        private readonly INetwork network;
        private readonly IPagerManager pagerManager;
        private readonly Hysteresis<ApplicationStatus> hysteresis;

        #endregion


        #region Properties

        public ApplicationStatus Current { get; private set; }

        #endregion


        #region  Constructors

        public ApplicationStatusObserver(IBluetoothManager bluetoothManager, IPagerManager pagerManager, INetwork network)
        {
            if (bluetoothManager == null)
                throw new ArgumentNullException(nameof(bluetoothManager));
            if (pagerManager == null)
                throw new ArgumentNullException(nameof(pagerManager));
            if (network == null)
                throw new ArgumentNullException(nameof(network));

            this.bluetoothManager = bluetoothManager;
            this.pagerManager = pagerManager;
            this.network = network;

            // Current must exist before the hysteresis is built because it becomes the
            // hysteresis's starting value. During this call Current is still null, so CreateStatus
            // treats every flag as changed.
            Current = CreateStatus(InitialStatus);
            hysteresis = new Hysteresis<ApplicationStatus>(Current, TimeSpan.FromSeconds(NotificationDelaySeconds), ShouldDelayChange);
            hysteresis.DelayedChange += OnDelayedChange;

            MessagingCenter.Subscribe<object, ConnectivityEventArgs>(this, MessageNames.NetworkConnectivityChanged, async (_, __) => await RefreshAsync().ConfigureAwait(false));
            MessagingCenter.Subscribe<object, BluetoothStateChangedEventArgs>(this, MessageNames.BluetoothStateChanged, async (_, __) => await RefreshAsync().ConfigureAwait(false));
            MessagingCenter.Subscribe<object, PagerEventArgs>(this, MessageNames.SelectedPagerChanged, async (_, __) => await RefreshAsync().ConfigureAwait(false));
            MessagingCenter.Subscribe<object, PagerModeChangedEventArgs>(this, MessageNames.PagerModeChanged, async (_, __) => await RefreshAsync().ConfigureAwait(false));
            MessagingCenter.Subscribe<object, PagerStateChangedEventArgs>(
                this, MessageNames.PagerStateChanged,
                async (_, args) =>
                {
                    // Only transitions into or out of Connecting or Ready trigger a refresh;
                    // other pager state changes are ignored here.
                    if (args.PreviousState == PagerState.Connecting || args.NewState == PagerState.Connecting
                        || args.PreviousState == PagerState.Ready || args.NewState == PagerState.Ready)
                    {
                        await RefreshAsync().ConfigureAwait(false);
                    }
                });

            // The first evaluation is not awaited, so the constructor returns before a real status
            // is known. Current stays at the PagerNotSelected status until OnDelayedChange runs.
            RefreshAsync().WithErrorReporting();
        }

        private async Task RefreshAsync()
        {
            var status = await GetStatusFlagsAsync().ConfigureAwait(false);
            hysteresis.RequestedState = CreateStatus(status);
        }

        private ApplicationStatus CreateStatus(ApplicationStatusFlag status)
        {
            // XOR marks the bits that differ from the published status. With no Current,
            // int.MaxValue sets every positive bit, so any flag in the new status counts as new.
            var statusDiff = Current != null ? Current.Status ^ status : (ApplicationStatusFlag)int.MaxValue;

            var errorText = Locale.Instance.pagerstatus_pager_ready;
            // A newly appeared reachability error wins over an older one. For example, if Current
            // already had PagerNotReachable and the new status adds GatewayNotReachable, the diff
            // holds only the gateway bit. The first branch fails and the gateway text is chosen
            // even though the pager error persists. Flags other than the two reachability flags
            // never choose the text on their own.
            if (statusDiff.HasFlag(ApplicationStatusFlag.PagerNotReachable) && status.HasFlag(ApplicationStatusFlag.PagerNotReachable))
            {
                errorText = GetPagerErrorText(status);
            }
            else if (statusDiff.HasFlag(ApplicationStatusFlag.GatewayNotReachable) && status.HasFlag(ApplicationStatusFlag.GatewayNotReachable))
            {
                errorText = GetGatewayErrorText(status);
            }
            else if (status.HasFlag(ApplicationStatusFlag.PagerNotReachable))
            {
                errorText = GetPagerErrorText(status);
            }
            else if (status.HasFlag(ApplicationStatusFlag.GatewayNotReachable))
            {
                errorText = GetGatewayErrorText(status);
            }

            // The title is the selected pager's name, or empty when no pager is selected.
            return new ApplicationStatus(status, pagerManager.SelectedPager?.Name ?? string.Empty, errorText);
        }

        private async Task<ApplicationStatusFlag> GetStatusFlagsAsync()
        {
            var pager = pagerManager.SelectedPager;

            // Starts from Ready and ORs in one flag per detected problem. Bluetooth states not
            // listed in the switch add nothing.
            var evaluatedStatus = ApplicationStatusFlag.Ready;
            switch (bluetoothManager.State) {
                case BluetoothState.Off:
                    evaluatedStatus |= ApplicationStatusFlag.BluetoothOff;
                    break;
                case BluetoothState.NotPermitted:
                    evaluatedStatus |= ApplicationStatusFlag.BluetoothNotPermitted;
                    break;
                case BluetoothState.NotSupported:
                    evaluatedStatus |= ApplicationStatusFlag.BluetoothNotSupported;
                    break;
            }

            // Check pager error states
            if (pager == null)
            {
                // The pager checks are exclusive: only the first failing condition is recorded, in
                // the order not selected, inactive, not ready.
                evaluatedStatus |= ApplicationStatusFlag.PagerNotSelected;
            }
            else if (!pager.IsActive)
            {
                evaluatedStatus |= ApplicationStatusFlag.PagerInactive;
            }
            else if (!pager.IsReady())
            {
                evaluatedStatus |= ApplicationStatusFlag.PagerNotReachable;
            }

            // The network check runs regardless of the Bluetooth and pager results, so a pager
            // flag and GatewayNotReachable can be set together.
            if (!await network.IsNetworkAvailableAsync().ConfigureAwait(false))
            {
                evaluatedStatus |= ApplicationStatusFlag.GatewayNotReachable;
            }

            return evaluatedStatus;
        }

        /// <summary>
        /// Bluetooth flags are tested before pager flags, so BluetoothOff | PagerNotReachable
        /// yields the Bluetooth-off text. The first matching flag decides, and a status with none
        /// of them yields an empty string.
        /// </summary>
        private string GetPagerErrorText(ApplicationStatusFlag status)
        {
            var text = string.Empty;

            if (status.HasFlag(ApplicationStatusFlag.BluetoothOff))
            {
                text = Locale.Instance.pagerstatus_bluetooth_off;
            }
            else if (status.HasFlag(ApplicationStatusFlag.BluetoothNotPermitted))
            {
                text = Locale.Instance.pagerstatus_bluetooth_nopermission;
            }
            else if (status.HasFlag(ApplicationStatusFlag.BluetoothNotSupported))
            {
                text = Locale.Instance.pagerstatus_bluetooth_notsupported;
            }
            else if (status.HasFlag(ApplicationStatusFlag.PagerNotSelected))
            {
                text = Locale.Instance.pagerstatus_pager_notselected;
            }
            else if (status.HasFlag(ApplicationStatusFlag.PagerInactive))
            {
                text = Locale.Instance.pagerstatus_pager_inactive;
            }
            else if (status.HasFlag(ApplicationStatusFlag.PagerNotReachable))
            {
                text = Locale.Instance.pagerstatus_pager_notreachable;
            }

            return text;
        }

        private string GetGatewayErrorText(ApplicationStatusFlag status)
        {
            var text = string.Empty;

            if (status.HasFlag(ApplicationStatusFlag.GatewayNotReachable))
            {
                text = Locale.Instance.pagerstatus_gateway_notreachable;
            }

            return text;
        }

        /// <summary>
        /// Passed to the hysteresis as its callback. It returns false when a pager or gateway
        /// reachability error clears or when PagerInactive switches in either direction. Otherwise
        /// it returns true, which includes any newly appearing error.
        /// </summary>
        private bool ShouldDelayChange(ApplicationStatus active, ApplicationStatus requested)
        {
            var pagerErrorCleared = active.Is(ApplicationStatusFlag.PagerNotReachable) && !requested.Is(ApplicationStatusFlag.PagerNotReachable);
            var gatewayErrorCleared = active.Is(ApplicationStatusFlag.GatewayNotReachable) && !requested.Is(ApplicationStatusFlag.GatewayNotReachable);
            var pagerInactiveChanged = active.Is(ApplicationStatusFlag.PagerInactive) != requested.Is(ApplicationStatusFlag.PagerInactive);

            return !pagerErrorCleared && !gatewayErrorCleared && !pagerInactiveChanged;
        }

        private void OnDelayedChange(object sender, ApplicationStatus args)
        {
            // The previous status is captured before it is overwritten so receivers get both. The
            // message is sent after Current is updated, so a receiver that reads Current sees the
            // new value.
            var previousStatus = Current;
            Current = args;

            MessagingCenter.Send<object, ApplicationStatusChangedEventArgs>(this, MessageNames.ApplicationStatusChanged, new ApplicationStatusChangedEventArgs(previousStatus, Current));
        }

        #endregion
    }
}
