// Part of the Arendi BLE library stand-in: a location record as the simulated pager decodes it
// from F2D30401: latitude and longitude as int32 little-endian times 10^7, the UTC time as year
// (uint16 little-endian), month, day, hour, minute, second, then optionally the horizontal
// accuracy as int32 little-endian times 100.
using System;

namespace Arendi.BleLibrary.Simulation
{
    public class PagerLocation
    {
        public double Latitude { get; }

        public double Longitude { get; }

        public DateTime UtcTime { get; }

        public double? HorizontalAccuracy { get; }

        internal PagerLocation(byte[] record)
        {
            this.Latitude = Int32At(record, 0) / 1e7;
            this.Longitude = Int32At(record, 4) / 1e7;
            this.UtcTime = new DateTime(record[8] | (record[9] << 8), record[10], record[11], record[12], record[13], record[14], DateTimeKind.Utc);
            this.HorizontalAccuracy = record.Length >= 19 ? Int32At(record, 15) / 100.0 : (double?)null;
        }

        public override string ToString() => $"{this.Latitude}, {this.Longitude} ±{this.HorizontalAccuracy}m at {this.UtcTime:u}";

        private static int Int32At(byte[] data, int offset) => data[offset] | (data[offset + 1] << 8) | (data[offset + 2] << 16) | (data[offset + 3] << 24);
    }
}
