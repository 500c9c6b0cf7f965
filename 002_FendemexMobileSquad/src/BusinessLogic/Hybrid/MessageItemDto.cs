/*
 * Row type for stored messages. It copies the address identifier and content from a MessageItem,
 * stamps the UTC receive time and tracks a forwarding status plus the status last reported.
 * Equality, hashing and the comparison operators depend on Id only.
 */
namespace Fendemex.Mobile.Squad.BusinessLogic.Hybrid {
    using System;
    using SQLite;
    using Fendemex.Mobile.Squad.Bluetooth.Services.Messaging;

    public class MessageItemDto : IEquatable<MessageItemDto> {
        /// <summary>
        /// sqlite-net calls this parameterless constructor when it builds rows read from the table,
        /// then assigns the stored column values.
        /// </summary>
        public MessageItemDto() {
            Id = -1;
            AddressIdentifier = null;
            Content = null;
            Received = DateTime.UtcNow;
            Status = MessageStatus.None;
            ReportedStatus = MessageStatus.None;
        }

        public MessageItemDto(long requestId, MessageItem item) {
            if(item == null) {
                throw new ArgumentNullException(nameof(item));
            }

            Id = requestId;
            AddressIdentifier = item.AddressIdentifier;
            Content = item.Content;
            Received = DateTime.UtcNow;
            Status = MessageStatus.None;
            ReportedStatus = MessageStatus.None;
        }

        [PrimaryKey]
        public long Id { get; set; }

        public string AddressIdentifier { get; set; }

        public string Content { get; set; }

        public DateTime Received { get; set; }

        [Indexed]
        public MessageStatus Status { get; set; }

        /// <summary>
        /// Unlike FeedbackItemDto, both ReportedStatus and Status are indexed here.
        /// </summary>
        [Indexed]
        public MessageStatus ReportedStatus { get; set; }

        public bool Equals(MessageItemDto other) {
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

            // Requires the exact runtime type, so a derived instance with the same Id is not
            // equal.
            if(obj.GetType() != GetType()) {
                return false;
            }

            return Equals((MessageItemDto)obj);
        }

        public override int GetHashCode() {
            // Hashes only Id, matching Equals. Changing Id on an instance held in a hash set, or
            // used as a dictionary key, would make it unreachable there.
            return Id.GetHashCode();
        }

        public override string ToString() {
            return $"Id='{Id}', AddressIdentifier='{AddressIdentifier}', Content='{Content}', Received='{Received}', Status='{Status}' LastReported='{ReportedStatus}'";
        }

        public static bool operator ==(MessageItemDto obj1, MessageItemDto obj2) {
            // object.Equals checks references and nulls before calling Equals, so null == null is
            // true.
            return Equals(obj1, obj2);
        }

        public static bool operator !=(MessageItemDto obj1, MessageItemDto obj2) {
            return !Equals(obj1, obj2);
        }
    }
}
