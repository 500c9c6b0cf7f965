/*
 * Parses a location request notification from the peripheral into a LocationType.
 */
using System;
using Arendi.DotNETLibrary.Utility;

namespace Fendemex.Mobile.Squad.Bluetooth.Services.Location
{
    public class LocationRequestedEventArgs : EventArgs
    {
        public LocationType LocationType { get; }

        internal LocationRequestedEventArgs(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            // Accepts exactly one byte that names a defined LocationType. A two-byte array is
            // rejected even if its first byte is valid. An empty array fails the length test
            // before data[0] is read.
            if (data.Length != 1 || !Enum.IsDefined(typeof(LocationType), (LocationType)data[0]))
            {
                throw new ArgumentException($"{BinaryString.ToString(data)} is not a valid location request parameter", nameof(data));
            }
            this.LocationType = (LocationType)data[0];
        }

        public override string ToString() => $"LocationType='{this.LocationType}'";
    }
}
