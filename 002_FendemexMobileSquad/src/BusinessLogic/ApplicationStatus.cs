/*
 * Immutable status value made of ApplicationStatusFlag bits plus a title and a text, with value
 * equality over all three and a Ready-aware flag test. The event args class carries the status
 * before and after a change so receivers can compare the two.
 */
using System;

namespace Fendemex.Mobile.Squad.BusinessLogic
{
    public class ApplicationStatus
    {
        #region Properties

        public ApplicationStatusFlag Status { get; }

        public string Title { get; }

        public string Text { get; }

        #endregion


        #region Constructors

        public ApplicationStatus(ApplicationStatusFlag status, string title, string text)
        {
            Status = status;
            Title = title;
            Text = text;
        }

        #endregion


        #region Methods

        /// <summary>
        /// Ready matches only when Status equals Ready exactly. Any other flag matches when all of
        /// its bits are present in Status, so BluetoothOff | GatewayNotReachable answers true for
        /// each of the two flags.
        /// </summary>
        public bool Is(ApplicationStatusFlag applicationStatus)
        {
            // if you send Ready as flag and the status is different from ready => return false
            if (applicationStatus == ApplicationStatusFlag.Ready && Status != ApplicationStatusFlag.Ready)
            {
                return false;
            }
            return Status.HasFlag(applicationStatus);
        }
    
        public bool Equals(ApplicationStatus other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Title and Text are compared by ordinal string equality, and two null strings count
            // as equal.
            return Status == other.Status && string.Equals(Title, other.Title) && string.Equals(Text, other.Text);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact runtime type must match, so an instance of a derived class never equals a
            // base instance that holds the same values.
            return obj.GetType() == GetType() && Equals((ApplicationStatus)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-by-397 mixing wrap on overflow instead of throwing. A
            // null Title or Text contributes 0, which keeps the hash consistent with Equals
            // treating two nulls as equal.
            unchecked
            {
                var hashCode = (int)Status;
                hashCode = (hashCode * 397) ^ (Title != null ? Title.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Text != null ? Text.GetHashCode() : 0);
                return hashCode;
            }
        }

        public override string ToString()
        {
            return $"Status='{Status}', Title='{Title}', Text='{Text}'";
        }

        #endregion
    }

    public class ApplicationStatusChangedEventArgs : EventArgs
    {
        public ApplicationStatus Previous { get; }
        public ApplicationStatus Current { get; }

        public ApplicationStatusChangedEventArgs(ApplicationStatus previous, ApplicationStatus current)
        {
            Previous = previous;
            Current = current;
        }

        public override string ToString()
        {
            return $"Previous='{Previous}', Current='{Current}'";
        }
    }
}
