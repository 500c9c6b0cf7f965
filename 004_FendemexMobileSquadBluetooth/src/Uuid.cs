/*
 * Wraps a UUID string and compares case-insensitively by upper-casing it on construction, so new
 * Uuid("ab") == new Uuid("AB") is true. Null or empty input is rejected.
 */
using System;

namespace Fendemex.Mobile.Squad.Bluetooth
{
    public class Uuid : IEquatable<Uuid>
    {
        public string Value { get; }

        public Uuid(string uuid)
        {
            if (string.IsNullOrEmpty(uuid))
            {
                throw new ArgumentNullException(nameof(uuid));
            }
            this.Value = uuid.ToUpper();
        }

        public bool Equals(Uuid other) => string.Equals(this.Value, other?.Value);

        /// <summary>
        /// Only instances of exactly the same runtime type can compare equal.
        /// </summary>
        public override bool Equals(object obj) => obj != null && obj.GetType() == this.GetType() && this.Equals((Uuid)obj);

        public override int GetHashCode() => this.Value?.GetHashCode() ?? 0;

        public override string ToString() => this.Value;

        /// <summary>
        /// object.Equals handles nulls: two null references are equal, and a null against a
        /// non-null is not.
        /// </summary>
        public static bool operator ==(Uuid uuid1, Uuid uuid2) => Equals(uuid1, uuid2);

        public static bool operator !=(Uuid uuid1, Uuid uuid2) => !Equals(uuid1, uuid2);
    }
}
