// Stand-in for Arendi.BleLibrary.Uuid: a Bluetooth UUID kept as the text it was made from.
using System;

namespace Arendi.BleLibrary
{
    /// <summary>
    /// A Bluetooth UUID. <see cref="ToString"/> gives back the text it was made from; equality
    /// ignores letter case and takes a 16-bit short form ("180A") as its 128-bit Bluetooth
    /// base form.
    /// </summary>
    public class Uuid
    {
        private const string BaseUuidSuffix = "-0000-1000-8000-00805F9B34FB";

        private readonly string value;

        public Uuid(string uuid)
        {
            if (string.IsNullOrEmpty(uuid))
            {
                throw new ArgumentNullException(nameof(uuid));
            }

            this.value = uuid;
        }

        public override string ToString() => this.value;

        public override bool Equals(object obj) => obj is Uuid other && Matches(this.value, other.value);

        public override int GetHashCode() => Normalize(this.value).GetHashCode();

        /// <summary>
        /// Compares two UUID texts the way the library does.
        /// </summary>
        internal static bool Matches(string uuid1, string uuid2) => Normalize(uuid1) == Normalize(uuid2);

        private static string Normalize(string uuid) => (uuid.Length == 4 ? "0000" + uuid + BaseUuidSuffix : uuid).ToUpperInvariant();
    }
}
