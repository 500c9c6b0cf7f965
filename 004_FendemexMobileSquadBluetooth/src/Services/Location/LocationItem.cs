/*
 * Position fix to send to the peripheral: coordinates, UTC time and an optional horizontal
 * accuracy. ToString appends the accuracy only when it is present.
 */
using System;

namespace Fendemex.Mobile.Squad.Bluetooth.Services.Location
{
    public class LocationItem
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public DateTime UtcTime { get; set; }

        public double? HorizontalAccuracy { get; set; }

        public override string ToString()
        {
            return HorizontalAccuracy.HasValue
              ? $"{Latitude}, {Longitude} ±{HorizontalAccuracy}m"
              : $"{Latitude}, {Longitude}";
        }
    }
}
