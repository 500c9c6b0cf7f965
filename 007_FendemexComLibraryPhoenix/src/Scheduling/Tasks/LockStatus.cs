using System;
using System.Text;
using Fendemex.ComLibrary.Phoenix.Communication;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks
{
    /// <summary>
    /// Represents the complete lock status of a <see cref="IPhoenix"/>.
    /// </summary>
    public class LockStatus
    {
        /// <summary>
        /// Gets a boolean, whether an unlock pin has been assigned.
        /// </summary>
        public bool HasLockkey
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a boolean, whether the <see cref="IPhoenix"/> is locked or not.
        /// </summary>
        public bool IsLocked
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a boolean, whether access to the <see cref="IPhoenix"/> is currently temporary blocked
        /// due to failed authorisations.
        /// </summary>
        public bool IsDateLockActive
        {
            get
            {
                // Compared against local time, so NextAllowedLogin must also be given in local
                // time. A value such as DateTime.MinValue never activates the lock.
                return this.NextAllowedLogin > DateTime.Now;
            }
        }

        /// <summary>
        /// Gets the number of remaining authorisation attempts.
        /// </summary>
        public int RemainingAuthAttempts
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a <see cref="DateTime"/> object which specifies the next allowed logon time,
        /// (because of failed authorisations). This property is only valid, if the property
        /// <see cref="IsDateLockActive"/> is <see langword="true"/>.
        /// </summary>
        /// <seealso cref="IsDateLockActive"/>
        public DateTime NextAllowedLogin
        {
            // Stored as passed in; it is meaningful only while IsDateLockActive is true, and
            // otherwise still holds a past or default time.
            get;
            private set;
        }

        /// <summary>
        /// A value indicating if enhanced protection is applied.
        /// </summary>
        public bool EnhancedProtection
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LockStatus"/> class.
        /// </summary>
        public LockStatus(bool hasLockkey, bool isLocked, int remainingAuthAttempts, DateTime nextAllowedLogin, bool enhancedProtection)
        {
            this.HasLockkey = hasLockkey;
            this.IsLocked = isLocked;
            this.RemainingAuthAttempts = remainingAuthAttempts;
            this.NextAllowedLogin = nextAllowedLogin;
            this.EnhancedProtection = enhancedProtection;
        }

        /// <summary>
        /// Overrides the locked state.
        /// </summary>
        /// <param name="isLocked">The new locked state.</param>
        internal void OverrideIsLocked(bool isLocked)
        {
            this.IsLocked = isLocked;
        }
        
        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="LockStatus"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="LockStatus"/>.</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendFormat("Device lock status").AppendLine();
            sb.AppendFormat("  HasLockkey          : {0}", this.HasLockkey).AppendLine();
            sb.AppendFormat("  IsLocked            : {0}", this.IsLocked).AppendLine();
            sb.AppendFormat("  Enhanced Protection : {0}", this.EnhancedProtection).AppendLine();
            sb.AppendFormat("  Remaining attempts  : {0}", this.RemainingAuthAttempts).AppendLine();
            // No line break follows the last entry, so callers that append this text must add
            // their own.
            sb.AppendFormat("  Locked until        : {0}", this.NextAllowedLogin);

            return sb.ToString();
        }
    }
}
