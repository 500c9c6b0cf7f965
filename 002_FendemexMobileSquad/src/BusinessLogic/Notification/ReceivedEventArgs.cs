/*
 * Carries the fields of one push notification. One constructor reads them from the raw data
 * dictionary by single-letter keys, passing an empty string or zero as the fallback for each; the
 * other builds an event directly, as HybridPushNotificationService does for pending alerts, with
 * badge count and alert id set to zero.
 */
namespace Fendemex.Mobile.Squad.BusinessLogic.Notification
{
    using Fendemex.Mobile.Squad.Core.Extensions;
    using System;
    using System.Collections.Generic;

    public class ReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Key "E" fills EventType, "M" Message, "R" RequestId, "A" AlertId, "I" MessageAddressId
        /// and "B" BadgeCount.
        /// </summary>
        private const string EventTypeKey = "E";

        private const string MessageKey = "M";

        private const string RequestIdKey = "R";

        private const string AlertIdKey = "A";

        private const string MessageAddressIdKey = "I";

        private const string BadgeCountKey = "B";

        public string MessageAddressId { get; }

        public string EventType { get; }

        public string Message { get; }

        public int BadgeCount { get; }

        public long RequestId { get; }

        public long AlertId { get; }

        public ReceivedEventArgs(IDictionary<string, string> data)
        {
            this.MessageAddressId = data.GetValueOrDefault(MessageAddressIdKey, string.Empty);
            this.EventType = data.GetValueOrDefault(EventTypeKey, string.Empty);
            this.Message = data.GetValueOrDefault(MessageKey, string.Empty);
            this.BadgeCount = data.GetValueOrDefault(BadgeCountKey, 0);
            this.RequestId = data.GetValueOrDefault(RequestIdKey, 0L);
            this.AlertId = data.GetValueOrDefault(AlertIdKey, 0L);
        }

        public ReceivedEventArgs(long requestId, string eventType, string message, string messageAddressId)
        {
            this.MessageAddressId = messageAddressId;
            this.EventType = eventType;
            this.Message = message;
            this.BadgeCount = 0;
            this.RequestId = requestId;
            this.AlertId = 0L;
        }

        /// <summary>
        /// Used in debug and warning log lines, so message content appears in log output.
        /// </summary>
        public override string ToString()
        {
            return $"AlertId='{this.AlertId}', RequestId='{this.RequestId}' , EventType='{this.EventType}', BadeCount='{this.BadgeCount}', MessageAddressId='{this.MessageAddressId}', Message='{this.Message}'";
        }
    }
}
