/*
 * Reacts to push notifications whose event type is "VoIP". It fetches a token from the gateway for
 * the stored pager serial and initializes the VoIP service with that token. An AsyncLock
 * serializes the serial check and the duplicate-request test, while the token request and
 * initialization run outside the lock. Failures after the event-type check are caught in the
 * notification handler, logged and sent to telemetry.
 */
using Fendemex.Log.Slf4Net;
using Fendemex.Mobile.Squad.BusinessLogic.Notification;
using Fendemex.Mobile.Squad.BusinessLogic.Settings;
using Fendemex.Mobile.Squad.Core;
using Fendemex.Mobile.Squad.Core.Logs;
using Fendemex.Mobile.Squad.Server.Gateway;
using Fendemex.Mobile.Squad.Server.Gateway.Data.Voip;
using System;
using System.Threading.Tasks;

namespace Fendemex.Mobile.Squad.BusinessLogic.Voip
{
    public class VoipManager
    {
        #region Constants

        private static readonly ILog log = LogManager.GetLogger(typeof(VoipManager));

        #endregion

        #region Fields

        private readonly AsyncLock asyncLock;
        private readonly IVoipService voipService;
        private readonly ISquadSettings squadSettings;
        private readonly IGateway gateway;

        /// <summary>
        /// Holds the request id of the last accepted call. It starts at 0, so a notification with
        /// request id 0 is treated as a duplicate.
        /// </summary>
        private long activeCallid;

        #endregion

        #region Constructors

        /// <summary>
        /// The push notification service is only subscribed to; it is not kept in a field.
        /// </summary>
        public VoipManager(IVoipService voipService, IPushNotificationService pushNotificationService, IGateway gateway, ISquadSettings squadSettings)
        {
            if (voipService == null)
            {
                throw new ArgumentNullException(nameof(voipService));
            }

            if (pushNotificationService == null)
            {
                throw new ArgumentNullException(nameof(pushNotificationService));
            }

            if (gateway == null)
            {
                throw new ArgumentNullException(nameof(gateway));
            }

            if (squadSettings == null)
            {
                throw new ArgumentNullException(nameof(squadSettings));
            }

            this.voipService = voipService;
            this.gateway = gateway;
            this.squadSettings = squadSettings;

            asyncLock = new AsyncLock();

            pushNotificationService.Received += OnPushNotificationReceived;
        }
        #endregion

        #region Methods

        private async Task<bool> AcceptNextIncomingCallAsync(long requestId)
        {
            // The serial is read before the lock is taken. Only the empty check and the id
            // bookkeeping happen inside the lock.
            var serialnumber = squadSettings.PagerSerial;
            using (await asyncLock.LockAsync().ConfigureAwait(false))
            {
                if (string.IsNullOrEmpty(serialnumber))
                {
                    log.WarnFormat("Missing pager serialnumber");
                    return false;
                }

                // Only the most recent id is remembered: ids 5, 5 run once, but 5, 6, 5 run three
                // times.
                if (activeCallid == requestId)
                {
                    log.DebugFormat("Ignoring duplicate voip call; requestId='{0}'", requestId);
                    return false;
                }

                // The id is recorded before the token request, so a repeat of it is ignored even
                // if the token request or initialization below fails.
                activeCallid = requestId;
            }

            // A null or empty token becomes an exception, which OnPushNotificationReceived catches
            // and reports.
            var token = await gateway.GetTokenAsync(new VoipGetTokenDto() { SerialNumber = serialnumber, SupportIncomingCalls = true }).ConfigureAwait(false);
            if (string.IsNullOrEmpty(token))
            {
                throw new Exception("Failed to accquire authentication token");
            }

            return await voipService.InitializeAsync(token).ConfigureAwait(false);
        }

        public async void OnPushNotificationReceived(object sender, ReceivedEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException(nameof(args));
            }

            if (args.EventType != "VoIP")
            {
                return;
            }

            log.DebugFormat("OnPushNotificationReceived; args='{0}'", args);

            try
            {
                // The bool returned by the initialization is not used here.
                await AcceptNextIncomingCallAsync(args.RequestId).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                log.Error($"Failed to initate voip call; args='{args.RequestId}'", e);
                Telemetry.Report(e, SeverityLevel.Error, new System.Collections.Generic.Dictionary<string, string>
                {
                    { "notification.Type", args.EventType },
                    { "notification.RequestId", args.RequestId.ToString() }
                });
            }
        }
        #endregion
    }
}
