/*
 * Status checks and conversion for stored messages. An item is finished once it has expired, or
 * once it has reached a final status that was also reported.
 */
namespace Fendemex.Mobile.Squad.BusinessLogic.Hybrid {
    using System;
    using Fendemex.Mobile.Squad.Bluetooth.Services.Messaging;

    static class MessageItemDtoExtensions {
        /// <summary>
        /// Delivered and Timeout end forwarding; any other status may still change.
        /// </summary>
        internal static bool HasFinalStatus(this MessageItemDto message) {
            switch(message.Status) {
                case MessageStatus.Delivered:
                case MessageStatus.Timeout:
                    return true;

                default:
                    return false;
            }
        }

        internal static bool HasExpired(this MessageItemDto message, TimeSpan forwardTimeout) {
            // Compares against the current UTC time, matching the UTC stamp set in MessageItemDto.
            // With a 30 second timeout, an item received 45 seconds ago has expired.
            return message.Received < DateTime.UtcNow.Subtract(forwardTimeout);
        }

        internal static bool IsStatusReported(this MessageItemDto message) {
            return message.Status == message.ReportedStatus;
        }

        internal static bool IsCompleted(this MessageItemDto message, TimeSpan forwardTimeout) {
            // Expiry alone completes an item, even one whose status was never reported.
            return message.HasExpired(forwardTimeout) || message.HasFinalStatus() && message.IsStatusReported();
        }

        internal static MessageItem ToPayload(this MessageItemDto message) {
            // Only address and content are carried over; Id, receive time and statuses stay in the
            // stored row.
            return new MessageItem {
                                       AddressIdentifier = message.AddressIdentifier, Content = message.Content
                                   };
        }
    }
}
