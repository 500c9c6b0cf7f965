/*
 * Takes feedback items raised by the selected pager's feedback service, stores each one, forwards
 * it to the gateway and reports the resulting status back to the pager. Each pass over an item
 * runs the forward step and then the report step, both of which change Status and ReportedStatus
 * on the same DTO. The DTO is written to the repository only when one of them changed. Items that
 * are not yet completed go into a background retry queue that runs the same pass again; items
 * stored with status None or Queued are reloaded into that queue at construction.
 */
namespace Fendemex.Mobile.Squad.BusinessLogic.Feedback {
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Fendemex.Log.Slf4Net;
    using Fendemex.Mobile.Squad.Bluetooth.Pagers;
    using Fendemex.Mobile.Squad.Bluetooth.Services.Feedback;
    using Fendemex.Mobile.Squad.BusinessLogic.Settings;
    using Fendemex.Mobile.Squad.Core;
    using Fendemex.Mobile.Squad.Core.Extensions;
    using Fendemex.Mobile.Squad.Core.Logs;
    using Fendemex.Mobile.Squad.Server.Gateway;
    using Fendemex.Mobile.Squad.Server.Network;

    public class FeedbackManager {
        static readonly ILog log = LogManager.GetLogger(typeof(FeedbackManager));
        readonly IPagerManager pagerManager;
        readonly IFeedbackRepository repository;
        readonly BackgroundSafeProcessingQueue<FeedbackItemDto> retryQueue;
        readonly IGateway gateway;
        readonly ISquadSettings squadSettings;

        public FeedbackManager(IPagerManager pagerManager, IFeedbackRepository repository, IGateway gateway, INetwork network, ISquadSettings squadSettings) {
            // The network is needed only for the subscription below, so it is checked but not
            // stored.
            if(network == null) {
                throw new ArgumentNullException(nameof(network));
            }

            this.pagerManager = pagerManager ?? throw new ArgumentNullException(nameof(pagerManager));
            this.repository = repository ?? throw new ArgumentNullException(nameof(repository));
            this.gateway = gateway ?? throw new ArgumentNullException(nameof(gateway));
            this.squadSettings = squadSettings ?? throw new ArgumentNullException(nameof(squadSettings));

            // Items added to the queue are handed to ProcessFeedbackAsync. The retry delay is read
            // from settings once, here.
            retryQueue = new BackgroundSafeProcessingQueue<FeedbackItemDto>(ProcessFeedbackAsync, TimeSpan.FromSeconds(squadSettings.FeedbackRetryDelayInSeconds));
            pagerManager.SelectedPagerChanged += (_, args) => {
                                                     if(args.Pager != null) {
                                                         // Removing the handler before adding it keeps a
                                                         // single subscription when the same pager is
                                                         // selected again.
                                                         args.Pager.FeedbackService.FeedbackReceived -= OnFeedbackReceived;
                                                         args.Pager.FeedbackService.FeedbackReceived += OnFeedbackReceived;
                                                     }
                                                 };
            network.ConnectivityChanged += OnNetworkConnectivityChanged;

            // Started without awaiting, so the constructor returns before pending items are
            // reloaded.
            LoadPendingFeedbacksAsync().WithErrorReporting();
        }

        async Task LoadPendingFeedbacksAsync() {
            var items = await repository.GetAsync(FeedbackStatus.None, FeedbackStatus.Queued)
                                        .ConfigureAwait(false);
            foreach(var item in items) {
                retryQueue.Add(item);
            }
        }

        async Task<bool> ProcessFeedbackAsync(FeedbackItemDto feedbackItem) {
            if(feedbackItem == null) {
                throw new ArgumentNullException(nameof(feedbackItem));
            }

            var changed = false;
            changed = changed | await ProcessFeedbackForwardAsnc(feedbackItem)
                                 .ConfigureAwait(false);
            // The non-short-circuit | runs the report step even when forwarding already changed
            // the item, so a new Delivered or Timeout status is told to the pager in the same
            // pass.
            changed = changed | await ProcessFeedbackReportAsync(feedbackItem)
                                 .ConfigureAwait(false);

            // Only changed items are written, so a retry that leaves a Queued item as Queued costs
            // no database update.
            if(changed) {
                await repository.UpdateAsync(feedbackItem)
                                .ConfigureAwait(false);
            }

            // False means the item still needs forwarding or reporting; OnFeedbackReceived then
            // hands it to the retry queue.
            return feedbackItem.IsCompleted(TimeSpan.FromSeconds(squadSettings.FeedbackForwardTimeoutInSeconds));
        }

        async Task<bool> ProcessFeedbackForwardAsnc(FeedbackItemDto feedbackItem) {
            if(feedbackItem == null) {
                throw new ArgumentNullException(nameof(feedbackItem));
            }

            var previousStatus = feedbackItem.Status;
            // Delivered and Timeout items are not sent again; only their report may still be
            // pending.
            if(!feedbackItem.HasFinalStatus()) {
                if(feedbackItem.HasExpired(TimeSpan.FromSeconds(squadSettings.FeedbackForwardTimeoutInSeconds))) {
                    // An expired item is given up without another send attempt.
                    feedbackItem.Status = FeedbackStatus.Timeout;
                } else {
                    await gateway
                        .SendPagerFeedbackAsync(feedbackItem.ToPagerFeedbackDto())
                        .ContinueWith(x => {
                                          // The continuation runs whether or not the send faulted.
                                          // Any failure or unsuccessful result therefore leaves
                                          // the item Queued for a later retry instead of throwing.
                                          feedbackItem.Status = x.HasResult() && x.Result.IsSucceeded
                                                                    ? FeedbackStatus.Delivered
                                                                    : FeedbackStatus.Queued;
                                      }, TaskScheduler.Default)
                        .ConfigureAwait(false);
                }
            }

            // Example: a None item that is sent successfully becomes Delivered and returns true,
            // while a Queued item that fails again stays Queued and returns false.
            return feedbackItem.Status != previousStatus;
        }

        async Task<bool> ProcessFeedbackReportAsync(FeedbackItemDto feedbackItem) {
            var previousReportedStatus = feedbackItem.ReportedStatus;
            // Without a selected pager no report is sent and ReportedStatus stays as it was, so an
            // unexpired item remains incomplete until a later pass finds a pager.
            var feedbackService = pagerManager?.SelectedPager?.FeedbackService;

            // A fresh item has Status and ReportedStatus both None and so counts as reported. The
            // switch is reached only after forwarding has changed Status.
            if(!feedbackItem.IsStatusReported() && feedbackService != null) {
                switch(feedbackItem.Status) {
                    case FeedbackStatus.Queued:
                        // ReportedStatus advances only when the send to the pager did not fault,
                        // so a failed report is tried again. The pager hears "queued" while the
                        // phone still retries and a connection error once it gives up.
                        await feedbackService.SendStatusAsync(Bluetooth.Services.Feedback.FeedbackStatus.Queued)
                                             .ContinueWith(x => feedbackItem.ReportedStatus = x.IsFaulted ? feedbackItem.ReportedStatus : feedbackItem.Status, TaskScheduler.Default)
                                             .ConfigureAwait(false);
                        break;
                    case FeedbackStatus.Delivered:
                        // The local Delivered and Timeout states map to the pager's
                        // SentSuccessfully and ConnectionError values.
                        await feedbackService.SendStatusAsync(Bluetooth.Services.Feedback.FeedbackStatus.SentSuccessfully)
                                             .ContinueWith(x => feedbackItem.ReportedStatus = x.IsFaulted ? feedbackItem.ReportedStatus : feedbackItem.Status, TaskScheduler.Default)
                                             .ConfigureAwait(false);
                        break;
                    case FeedbackStatus.Timeout:
                        await feedbackService.SendStatusAsync(Bluetooth.Services.Feedback.FeedbackStatus.ConnectionError)
                                             .ContinueWith(x => feedbackItem.ReportedStatus = x.IsFaulted ? feedbackItem.ReportedStatus : feedbackItem.Status, TaskScheduler.Default)
                                             .ConfigureAwait(false);
                        break;
                }
            }

            return feedbackItem.ReportedStatus != previousReportedStatus;
        }

        async void OnFeedbackReceived(object sender, FeedbackEventArgs args) {
            if(!(sender is IFeedbackService feedbackService)) {
                throw new ArgumentException("Sender must implement IFeedbackService", "sender");
            }

            if(args?.Item == null) {
                throw new ArgumentNullException(nameof(args));
            }

            log.DebugFormat("OnFeedbackReceived; args='{0}'", args);
            try {
                // The receive time in ticks becomes the row Id. If an item with that Id is already
                // stored, AddAsync returns false and this item is neither processed nor queued.
                var requestId = DateTime.UtcNow.Ticks;
                var feedbackItem = new FeedbackItemDto(requestId, args.Item);

                var success = await repository.AddAsync(feedbackItem)
                                              .ConfigureAwait(false);
                if(success) {
                    // The first pass runs right away, and only an item it leaves incomplete is
                    // queued for retries.
                    success = await ProcessFeedbackAsync(feedbackItem)
                                 .ConfigureAwait(false);

                    if(!success) {
                        retryQueue.Add(feedbackItem);
                    }
                }
            } catch(Exception e) {
                // Failures while storing or processing are reported to telemetry with the item's
                // host and port, instead of escaping this async void handler.
                Telemetry.Report(e, SeverityLevel.Error, new Dictionary<string, string> {
                                                                                            { "feedback.host", args.Item?.HostName },
                                                                                            { "feedback.port", args.Item?.Port.ToString() }
                                                                                        });
            }
        }

        void OnNetworkConnectivityChanged(object sender, ConnectivityEventArgs args) {
            if(args == null) {
                throw new ArgumentException("args");
            }

            // Only a change to available triggers an immediate retry run; losing the network
            // leaves the queue untouched.
            if(args.IsNetworkAvailable) {
                retryQueue.ForceProcessing();
            }
        }
    }
}
