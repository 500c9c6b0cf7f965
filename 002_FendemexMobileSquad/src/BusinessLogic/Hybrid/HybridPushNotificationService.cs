/*
 * Wraps another push notification service and passes on its registration changes and notifications
 * with itself as sender. After each received notification, it asks the gateway for hybrid alerts
 * still pending for this pager and raises each one as an extra "HyAl" notification, so an alert
 * whose own push never arrived still reaches subscribers such as HybridManager.
 */
namespace Fendemex.Mobile.Squad.BusinessLogic.Hybrid
{
    using Fendemex.Log.Slf4Net;
    using Fendemex.Mobile.Squad.BusinessLogic.Notification;
    using Fendemex.Mobile.Squad.BusinessLogic.Settings;
    using Fendemex.Mobile.Squad.Core.Extensions;
    using Fendemex.Mobile.Squad.Server.Gateway;
    using Fendemex.Mobile.Squad.Server.Gateway.Data.Hybrid;
    using System;

    public class HybridPushNotificationService : IPushNotificationService
    {
        public event EventHandler<RegistrationEventArgs> RegistrationChanged;

        public event EventHandler<ReceivedEventArgs> Received;

        private static readonly ILog log = LogManager.GetLogger(typeof(HybridPushNotificationService));

        private readonly IPushNotificationService pushNotificationService;
        private readonly IGateway gateway;
        private readonly ISquadSettings squadSettings;

        public HybridPushNotificationService(IPushNotificationService pushNotificationService, IGateway gateway, ISquadSettings squadSettings)
        {
            this.pushNotificationService = pushNotificationService ?? throw new ArgumentNullException(nameof(pushNotificationService));
            this.gateway = gateway ?? throw new ArgumentNullException(nameof(gateway));
            this.squadSettings = squadSettings ?? throw new ArgumentNullException(nameof(squadSettings));

            this.pushNotificationService.RegistrationChanged += (_, args) => this.RegistrationChanged?.Invoke(this, args);
            this.pushNotificationService.Received += this.OnPushNotificationServiceReceived;
        }

        private async void OnPushNotificationServiceReceived(object sender, ReceivedEventArgs args)
        {
            log.DebugFormat("OnPushNotificationServiceReceived; sender='{0}', args='{1}'", sender, args);

            // The original notification is raised first and outside the try, so a gateway failure
            // below cannot hold it back.
            this.Received?.Invoke(this, args);

            try
            {
                var pendingHybridAlertsFilter = new PendingHybridAlertFilter();
                pendingHybridAlertsFilter.UserKey = this.squadSettings.PagerSerial;
                // The request just received is excluded so it is not raised twice; FromDate looks
                // back one forward timeout, e.g. 300 seconds before now when
                // HybridForwardTimeoutInSeconds is 300.
                pendingHybridAlertsFilter.ExcludeRequests = new[] { args.RequestId };
                pendingHybridAlertsFilter.FromDate = DateTime.UtcNow.AddSeconds(-1 * this.squadSettings.HybridForwardTimeoutInSeconds);

                var pendingAlerts = await this.gateway
                    .LoadPendingHybridAlerts(pendingHybridAlertsFilter);

                foreach (var alert in pendingAlerts)
                {
                    // Each raised event carries the alert's Id as request id, with badge count and
                    // alert id zero.
                    this.Received?.Invoke(this, new ReceivedEventArgs(alert.Id, "HyAl", alert.Message, alert.AddressId));
                }
            }
            catch (Exception e)
            {
                // Gateway or subscriber errors here are only logged; the original notification has
                // already been raised.
                log.WarnFormat("OnServiceReceived; args='{0}', exception'{1}'", args, e.GetFullMessage());
            }
        }

        public void Register()
        {
            this.pushNotificationService.Register();
        }
    }
}
