/*
 * Row type for stored feedback requests. It copies host, port and payload from a pager's
 * FeedbackItem, stamps the UTC receive time and tracks two statuses: the forwarding state and the
 * state last reported back to the pager. Identity rests on Id alone, so equality, hashing and the
 * operators treat two instances with the same Id as the same request, whatever their other fields
 * hold.
 */
namespace Fendemex.Mobile.Squad.BusinessLogic.Feedback {
    using System;
    using SQLite;
    using Fendemex.Mobile.Squad.Bluetooth.Services.Feedback;

    public class FeedbackItemDto : IEquatable<FeedbackItemDto> {
        /// <summary>
        /// sqlite-net builds rows read from the table through a parameterless constructor, then
        /// assigns the stored column values over these defaults.
        /// </summary>
        public FeedbackItemDto() {
            Id = -1;
            HostName = null;
            Port = -1;
            Payload = null;
            Received = DateTime.UtcNow;
            Status = FeedbackStatus.None;
            ReportedStatus = FeedbackStatus.None;
        }

        public FeedbackItemDto(long requestId, FeedbackItem item) {
            if(item == null) {
                throw new ArgumentNullException(nameof(item));
            }

            Id = requestId;
            HostName = item.HostName;
            Port = item.Port;
            Payload = item.Payload;
            Received = DateTime.UtcNow;
            Status = FeedbackStatus.None;
            ReportedStatus = FeedbackStatus.None;
        }

        [PrimaryKey]
        public long Id { get; set; }

        public string HostName { get; set; }

        public int Port { get; set; }

        public string Payload { get; set; }

        public DateTime Received { get; set; }

        /// <summary>
        /// Indexed because the repository filters on Status when pending items are reloaded.
        /// </summary>
        [Indexed]
        public FeedbackStatus Status { get; set; }

        public FeedbackStatus ReportedStatus { get; set; }

        public bool Equals(FeedbackItemDto other) {
            if(ReferenceEquals(null, other)) {
                return false;
            }

            if(ReferenceEquals(this, other)) {
                return true;
            }

            return Id == other.Id;
        }

        public override bool Equals(object obj) {
            if(ReferenceEquals(null, obj)) {
                return false;
            }

            if(ReferenceEquals(this, obj)) {
                return true;
            }

            // Requires the exact runtime type, so an instance of a derived type never equals a
            // base instance, even when both have the same Id.
            if(obj.GetType() != GetType()) {
                return false;
            }

            return Equals((FeedbackItemDto)obj);
        }

        public override int GetHashCode() {
            return Id.GetHashCode();
        }

        public override string ToString() {
            return $"Id='{Id}', HostName='{HostName}', Port='{Port}', Payload='{Payload}', Received='{Received}', Status='{Status}' LastReported='{ReportedStatus}'";
        }

        public static bool operator ==(FeedbackItemDto obj1, FeedbackItemDto obj2) {
            // object.Equals checks references and nulls first, so two null operands compare equal
            // and a single null operand compares unequal.
            return Equals(obj1, obj2);
        }

        public static bool operator !=(FeedbackItemDto obj1, FeedbackItemDto obj2) {
            return !Equals(obj1, obj2);
        }
    }
}
