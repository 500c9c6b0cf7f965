/*
 * Status rules that FeedbackManager and FeedbackRepository use to decide whether a feedback item
 * still needs forwarding or reporting, or may be deleted. Also holds the conversion to the
 * gateway's request object.
 */
namespace Fendemex.Mobile.Squad.BusinessLogic.Feedback {
    using System;
    using Fendemex.Mobile.Squad.BusinessLogic.Settings;
    using Fendemex.Mobile.Squad.Server.Gateway.Data.Feedback;
    using Splat;


    static class FeedbackItemDtoExtensions {
        internal static bool HasFinalStatus(this FeedbackItemDto feedback) {
            switch(feedback.Status) {
                case FeedbackStatus.Delivered:
                case FeedbackStatus.Timeout:
                    return true;

                default:
                    return false;
            }
        }

        internal static bool HasExpired(this FeedbackItemDto feedback, TimeSpan forwardTimeout) {
            // True once the receive time lies further back than the timeout. With 60 seconds, an
            // item received 90 seconds ago has expired and one received 30 seconds ago has not.
            return feedback.Received < DateTime.UtcNow.Subtract(forwardTimeout);
        }

        internal static bool IsStatusReported(this FeedbackItemDto feedback) {
            return feedback.Status == feedback.ReportedStatus;
        }

        internal static bool IsCompleted(this FeedbackItemDto feedback, TimeSpan forwardTimeout) {
            // && binds tighter than ||. An expired item counts as completed even if its status was
            // never reported; otherwise it needs a final status that the pager has also been told.
            return feedback.HasExpired(forwardTimeout) || feedback.HasFinalStatus() && feedback.IsStatusReported();
        }

        internal static PagerFeedbackDto ToPagerFeedbackDto(this FeedbackItemDto feedbackItem) {
            return new PagerFeedbackDto {
                                            PagerSerialNumber = Locator.Current.GetService<ISquadSettings>().PagerSerial,
                                            Hostname = feedbackItem.HostName,
                                            Port = feedbackItem.Port,
                                            Payload = feedbackItem.Payload
                                        };
        }
    }
}
