/*
 * Forwards hybrid alerts that arrive as push notifications to the selected pager and reports their
 * delivery state to the server. An incoming "HyAl" notification becomes a MessageItemDto, which is
 * stored through the repository and given one processing pass at once; if that pass does not
 * complete it, the item joins the retry queue, which calls ProcessMessageAsync again later. Each
 * pass first tries to send over the pager's messaging service, then reports the status to the
 * gateway, and saves the item only if either step changed it. Items stored as None or Queued are
 * loaded back into the queue when the manager is constructed.
 */
namespace Fendemex.Mobile.Squad.BusinessLogic.Hybrid
{
    using Fendemex.Log.Slf4Net;
    using Fendemex.Mobile.Squad.Bluetooth.Pagers;
    using Fendemex.Mobile.Squad.BusinessLogic.Notification;
    using Fendemex.Mobile.Squad.BusinessLogic.Settings;
    using Fendemex.Mobile.Squad.Core;
    using Fendemex.Mobile.Squad.Core.Extensions;
    using Fendemex.Mobile.Squad.Core.Logs;
    using Fendemex.Mobile.Squad.Server.Gateway;
    using Fendemex.Mobile.Squad.Server.Gateway.Data.Hybrid;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public class HybridManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(HybridManager));

        /// <summary>
        /// Holds items a pass has not completed; it is built with ProcessMessageAsync as its worker
        /// and HybridRetryDelayInSeconds as its delay.
        /// </summary>
        private readonly BackgroundSafeProcessingQueue<MessageItemDto> retryQueue;

        private readonly IHybridRepository repository;

        private readonly IPagerManager pagerManager;

        private readonly IGateway gateway;

        private readonly ISquadSettings squadSettings;

        public HybridManager(
            IPagerManager pagerManager,
            IHybridRepository repository,
            IPushNotificationService pushNotificationService,
            IGateway gateway,
            ISquadSettings squadSettings)
        {
            // The push service is only subscribed to below, so it is checked but not kept in a
            // field.
            if (pushNotificationService == null)
            {
                throw new ArgumentNullException(nameof(pushNotificationService));
            }

            this.pagerManager = pagerManager ?? throw new ArgumentNullException(nameof(pagerManager));
            this.repository = repository ?? throw new ArgumentNullException(nameof(repository));
            this.gateway = gateway ?? throw new ArgumentNullException(nameof(gateway));
            this.squadSettings = squadSettings ?? throw new ArgumentNullException(nameof(squadSettings));

            this.retryQueue = new BackgroundSafeProcessingQueue<MessageItemDto>(
                this.ProcessMessageAsync,
                TimeSpan.FromSeconds(this.squadSettings.HybridRetryDelayInSeconds));

            pushNotificationService.Received += this.OnPushNotificationReceived;
            // Remove-then-add keeps a single subscription of OnPagerStateChanged on a pager even
            // when the same pager is selected again.
            pagerManager.SelectedPagerChanged += (_, args) =>
            {
                if (args.Pager != null)
                {
                    args.Pager.StateChanged -= this.OnPagerStateChanged;
                    args.Pager.StateChanged += this.OnPagerStateChanged;
                }
            };

            // Not awaited, so the constructor returns before stored items are queued, and a
            // failure is handed to WithErrorReporting instead of the caller.
            this.LoadPendingMessagesAsync().WithErrorReporting();
        }

        private async Task LoadPendingMessagesAsync()
        {
            var pendingMessages = await this.repository
                .GetAsync(MessageStatus.None, MessageStatus.Queued)
                .ConfigureAwait(false);

            foreach (var messageItem in pendingMessages)
            {
                this.retryQueue.Add(messageItem);
            }
        }

        /// <summary>
        /// Runs one pass and returns whether the item IsCompleted under
        /// HybridForwardTimeoutInSeconds; OnPushNotificationReceived queues an item only when this
        /// is false. Example: a Queued item whose send succeeds becomes Delivered, the gateway is
        /// told Received, ReportedStatus becomes Delivered, and the item is written once.
        /// </summary>
        private async Task<bool> ProcessMessageAsync(MessageItemDto messageItem)
        {
            if (messageItem == null)
            {
                throw new ArgumentNullException(nameof(messageItem));
            }

            log.DebugFormat("ProcessMessageAsync; messageItem='{0}'", messageItem);

            var changed = false;
            // Forwarding runs first so a status set by this send is reported in the same pass; |=
            // still runs the report step when forwarding returned true.
            changed |= await this.ProcessMessageForwardAsnc(messageItem).ConfigureAwait(false);
            changed |= await this.ProcessMessageReportAsync(messageItem).ConfigureAwait(false);

            if (changed)
            {
                // Writes only when Status or ReportedStatus moved, so a pass that changes nothing
                // makes no database write.
                await this.repository.UpdateAsync(messageItem).ConfigureAwait(false);
            }

            return messageItem
                .IsCompleted(TimeSpan.FromSeconds(this.squadSettings.HybridForwardTimeoutInSeconds));
        }

        /// <summary>
        /// Returns true when Status changed. When HasFinalStatus is true nothing is attempted; once
        /// HasExpired reports the forward timeout has passed the item becomes Timeout without a
        /// send; otherwise it is sent only if the selected pager has a messaging service, and with
        /// none it keeps its status.
        /// </summary>
        private async Task<bool> ProcessMessageForwardAsnc(MessageItemDto messageItem)
        {
            if (messageItem == null)
            {
                throw new ArgumentNullException(nameof(messageItem));
            }

            var previousStatus = messageItem.Status;

            if (!messageItem.HasFinalStatus())
            {
                var messagingService = this.pagerManager?.SelectedPager?.MessagingService;

                if (messageItem.HasExpired(TimeSpan.FromSeconds(this.squadSettings.HybridForwardTimeoutInSeconds)))
                {
                    messageItem.Status = MessageStatus.Timeout;
                }
                else if (messagingService != null)
                {
                    // The status is set inside ContinueWith, so a failed send does not throw here:
                    // a faulted send becomes Error and any other completion becomes Delivered.
                    await messagingService
                        .SendMessageAsync(messageItem.ToPayload())
                        .ContinueWith(
                            x => messageItem.Status = x.IsFaulted
                                ? MessageStatus.Error
                                : MessageStatus.Delivered,
                            TaskScheduler.Default)
                        .ConfigureAwait(false);
                }
            }

            return messageItem.Status != previousStatus;
        }

        /// <summary>
        /// Returns true when ReportedStatus changed. Only Queued (reported as NotReceived) and
        /// Delivered (reported as Received) reach the gateway; other statuses, or an item whose
        /// IsStatusReported is true, make no call.
        /// </summary>
        private async Task<bool> ProcessMessageReportAsync(MessageItemDto messageItem)
        {
            var previousReportedStatus = messageItem.ReportedStatus;

            if (!messageItem.IsStatusReported())
            {
                switch (messageItem.Status)
                {
                    case MessageStatus.Queued:
                        // ReportedStatus takes the current Status only when the call yields a
                        // result with IsSucceeded; otherwise it keeps its old value, so a later
                        // pass reports again.
                        await this.gateway
                            .UpdatePagerRequestStateAsync(
                                new UpdatePagerRequestStateArgs(PagerRequestStates.NotReceived, messageItem.Id))
                            .ContinueWith(
                                x => messageItem.ReportedStatus = x.HasResult() && x.Result.IsSucceeded
                                    ? messageItem.Status
                                    : messageItem.ReportedStatus,
                                TaskScheduler.Default)
                            .ConfigureAwait(false);
                        break;

                    case MessageStatus.Delivered:
                        await this.gateway
                            .UpdatePagerRequestStateAsync(
                                new UpdatePagerRequestStateArgs(PagerRequestStates.Received, messageItem.Id))
                            .ContinueWith(
                                x => messageItem.ReportedStatus = x.HasResult() && x.Result.IsSucceeded
                                    ? messageItem.Status
                                    : messageItem.ReportedStatus,
                                TaskScheduler.Default)
                            .ConfigureAwait(false);
                        break;
                }
            }

            return messageItem.ReportedStatus != previousReportedStatus;
        }

        private void OnPagerStateChanged(object sender, PagerStateChangedEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException(nameof(args));
            }

            if (args.NewState == PagerState.Ready)
            {
                log.DebugFormat("OnPagerStateChanged; args='{0}'", args);
                // A pager becoming Ready retries pending messages right away instead of waiting
                // for the retry delay.
                this.retryQueue.ForceProcessing();
            }
        }

        /// <summary>
        /// Acts only on "HyAl" events. An item that already exists in the repository is dropped
        /// when AddAsync returns false, which matters because HybridPushNotificationService can
        /// raise the same pending alert on several notifications.
        /// </summary>
        public async void OnPushNotificationReceived(object sender, ReceivedEventArgs args)
        {
            if (args == null)
            {
                throw new ArgumentNullException(nameof(args));
            }

            if (args.EventType == "HyAl")
            {
                log.DebugFormat("OnPushNotificationReceived; args='{0}'", args);

                if (args.Message == null || args.MessageAddressId == null)
                {
                    log.WarnFormat("Ignoring malformed hybrid alert; args='{0}'", args);
                    return;
                }

                try
                {
                    var messageItem = new MessageItemDto(
                        args.RequestId,
                        new Bluetooth.Services.Messaging.MessageItem
                        {
                            AddressIdentifier = args.MessageAddressId,
                            Content = args.Message,
                        });

                    var added = await this.repository.AddAsync(messageItem).ConfigureAwait(false);

                    if (added)
                    {
                        // added is reused: it ends true only for a newly stored item whose first
                        // pass did not complete, and only such items join the retry queue.
                        added = !await this.ProcessMessageAsync(messageItem).ConfigureAwait(false);
                    }

                    if (added)
                    {
                        this.retryQueue.Add(messageItem);
                    }
                }
                catch (Exception e)
                {
                    // Storage or processing failures are reported to telemetry as warnings with
                    // the event type and address id, and are not rethrown.
                    var properties = new Dictionary<string, string>
                    {
                        { "notification.Type", args.EventType },
                        { "notification.AddressId", args.MessageAddressId },
                    };

                    Telemetry.Report(e, SeverityLevel.Warning, properties);
                }
            }
        }
    }
}
