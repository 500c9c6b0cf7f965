/*
 * Keeps the server's record of this device's pager and push token up to date. A registration is
 * sent when the push service reports one, when the network becomes available, when the selected
 * pager reaches Ready, and on a "BASE_URL_CHANGED" message; it is removed when the pager's mode
 * becomes inactive. Each call needs a non-empty serial and token, and a gateway failure only
 * yields false, with no retry until the next of these events.
 */
namespace Fendemex.Mobile.Squad.BusinessLogic.Server
{
    using Fendemex.Log.Slf4Net;
    using Fendemex.Mobile.Squad.Bluetooth.Pagers;
    using Fendemex.Mobile.Squad.BusinessLogic.Notification;
    using Fendemex.Mobile.Squad.BusinessLogic.Settings;
    using Fendemex.Mobile.Squad.Core.Extensions;
    using Fendemex.Mobile.Squad.Server.Gateway;
    using Fendemex.Mobile.Squad.Server.Gateway.Data.Pager;
    using Fendemex.Mobile.Squad.Server.Network;
    using System;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    public class PagerRegistrationManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(PagerRegistrationManager));

        private readonly IGateway gateway;

        private readonly ISquadSettings squadSettings;

        /// <summary>
        /// Supplies the runtime platform and app version for the registration payload.
        /// </summary>
        private readonly IApplication application;

        /// <summary>
        /// The pager manager, push service and network are only subscribed to, not kept in fields.
        /// </summary>
        public PagerRegistrationManager(
            IPagerManager pagerManager,
            IPushNotificationService pushNotificationService,
            INetwork serverConnection,
            IGateway gateway,
            ISquadSettings squadSettings,
            IApplication application)
        {
            if (pagerManager == null)
            {
                throw new ArgumentNullException(nameof(pagerManager));
            }

            if (pushNotificationService == null)
            {
                throw new ArgumentNullException(nameof(pushNotificationService));
            }

            if (serverConnection == null)
            {
                throw new ArgumentNullException(nameof(serverConnection));
            }

            if (gateway == null)
            {
                throw new ArgumentNullException(nameof(gateway));
            }

            if (squadSettings == null)
            {
                throw new ArgumentNullException(nameof(squadSettings));
            }

            if (application == null)
            {
                throw new ArgumentNullException(nameof(application));
            }

            this.gateway = gateway;
            this.squadSettings = squadSettings;
            this.application = application;

            pushNotificationService.RegistrationChanged += this.OnPushNotificationRegistrationChanged;
            // Remove-then-add on both events keeps a single subscription of each handler per pager
            // if it is selected again.
            pagerManager.SelectedPagerChanged += (_, args) =>
            {
                if (args.Pager != null)
                {
                    args.Pager.ModeChanged -= this.OnPagerModeChanged;
                    args.Pager.ModeChanged += this.OnPagerModeChanged;
                    args.Pager.StateChanged -= this.OnPagerStateChanged;
                    args.Pager.StateChanged += this.OnPagerStateChanged;
                }
            };
            serverConnection.ConnectivityChanged += this.OnConnectivityChanged;

            // Update registration if base url changes
            MessagingCenter
                .Subscribe<object, string>(
                    this,
                    "BASE_URL_CHANGED",
                    async (sender, newBaseUrl) =>
                    {
                        // The new URL itself is not used; the registration is resent with the
                        // current settings values.
                        await this
                            .AddOrUpdateRegistrationAsync(
                                squadSettings.PagerSerial,
                                squadSettings.PagerId,
                                squadSettings.PushDeviceId)
                            .ConfigureAwait(false);
                    });
        }

        /// <summary>
        /// Returns true only when the gateway call yields a succeeded result; ContinueWith turns a
        /// faulted call into false instead of an exception. When serial or token is null or empty,
        /// no call is made and a warning is logged.
        /// </summary>
        private async Task<bool> AddOrUpdateRegistrationAsync(
            string pagerSerial,
            string pagerId,
            string pushToken)
        {
            log.DebugFormat("AddOrUpdateRegistrationAsync; pagerSerial='{0}', pushToken='{1}'", pagerSerial, pushToken);

            var result = false;

            if (!String.IsNullOrEmpty(pagerSerial)
                && !String.IsNullOrEmpty(pushToken))
            {
                // Platform comes from ConvertToMobilePlatform, and UseVoipPush is true only when
                // the runtime platform is "iOS".
                result = await this
                    .gateway
                    .Register(new PagerRegisterDto
                    {
                        DeviceId = pushToken,
                        SerialNumber = pagerSerial,
                        PagerId = pagerId,
                        Platform = this.ConvertToMobilePlatform(this.application.GetRuntimePlatform()),
                        UseVoipPush = this.application.GetRuntimePlatform() == "iOS",
                        AppVersion = this.application.GetVersion(),
                    })
                    .ContinueWith(
                        task => task.HasResult() && task.Result.IsSucceeded,
                        TaskScheduler.Default)
                    .ConfigureAwait(false);
            }
            else
            {
                log.WarnFormat(
                    "Skipping registration update; pagerSerial='{0}', pushToken='{1}'",
                    pagerSerial,
                    pushToken);
            }

            return result;
        }

        /// <summary>
        /// Same checks as AddOrUpdateRegistrationAsync, but a skip is silent and only device id and
        /// serial are sent.
        /// </summary>
        private async Task<bool> RemoveRegistrationAsync(string pagerSerial, string pushToken)
        {
            log.DebugFormat("RemoveRegistrationAsync; pagerSerial='{0}', pushToken='{1}'", pagerSerial, pushToken);

            var result = false;

            if (!String.IsNullOrEmpty(pagerSerial)
                && !String.IsNullOrEmpty(pushToken))
            {
                result = await this
                    .gateway
                    .Unregister(new PagerUnregisterDto
                    {
                        DeviceId = pushToken,
                        SerialNumber = pagerSerial,
                    })
                    .ContinueWith(
                        task => task.HasResult() && task.Result.IsSucceeded,
                        TaskScheduler.Default)
                    .ConfigureAwait(false);
            }

            return result;
        }

        /// <summary>
        /// Maps runtime names to the server enum: "iOS" to Touch, "Android" to Droid, anything else
        /// to None.
        /// </summary>
        private MobilePlatform ConvertToMobilePlatform(string runtimePlatform)
        {
            switch (runtimePlatform)
            {
                case "iOS":
                    return MobilePlatform.Touch;

                case "Android":
                    return MobilePlatform.Droid;

                default:
                    return MobilePlatform.None;
            }
        }

        /// <summary>
        /// Re-registers on each report of available network; a loss of network does nothing.
        /// </summary>
        private async void OnConnectivityChanged(object sender, ConnectivityEventArgs args)
        {
            if (args.IsNetworkAvailable)
            {
                await this
                    .AddOrUpdateRegistrationAsync(
                        this.squadSettings.PagerSerial,
                        this.squadSettings.PagerId,
                        this.squadSettings.PushDeviceId)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Only a change to inactive acts, removing the registration for the pager's own serial and
        /// the stored push token; becoming active does nothing here.
        /// </summary>
        private async void OnPagerModeChanged(object sender, PagerModeChangedEventArgs args)
        {
            if (!(sender is IPager pager))
            {
                throw new ArgumentException("Sender must implement IPager", nameof(sender));
            }

            if (args == null)
            {
                throw new ArgumentException(nameof(args));
            }

            if (!args.IsActive)
            {
                await this
                    .RemoveRegistrationAsync(pager.Serialnumber, this.squadSettings.PushDeviceId)
                    .ConfigureAwait(false);
            }
        }

        private async void OnPagerStateChanged(object sender, PagerStateChangedEventArgs args)
        {
            if (!(sender is IPager pager))
            {
                throw new ArgumentException("Sender must implement IPager", nameof(sender));
            }

            if (args == null)
            {
                throw new ArgumentException(nameof(args));
            }

            // Only entering Ready triggers registration. All other states leave the server
            // untouched.
            if (args.NewState == PagerState.Ready)
            {
                // Uses the pager's own serial and id, where the other triggers use the values from
                // settings.
                await this
                    .AddOrUpdateRegistrationAsync(
                        pager.Serialnumber,
                        pager.PagerId,
                        this.squadSettings.PushDeviceId)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Acts only when IsRegistered is true, and uses the token from the event instead of the
        /// stored PushDeviceId; an unregistration leaves the server record alone.
        /// </summary>
        public async void OnPushNotificationRegistrationChanged(
            object sender,
            RegistrationEventArgs registration)
        {
            if (registration.IsRegistered)
            {
                await this
                    .AddOrUpdateRegistrationAsync(
                        this.squadSettings.PagerSerial,
                        this.squadSettings.PagerId,
                        registration.Token)
                    .ConfigureAwait(false);
            }
        }
    }
}
