// Stand-in for Xamarin.Essentials.Geolocation: the phone's position is the one the host sets in
// DeviceLocation, given only once the app holds a location permission, as on a device.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class Location
    {
        public Location(double latitude, double longitude, DateTimeOffset timestamp)
        {
            Latitude = latitude;
            Longitude = longitude;
            Timestamp = timestamp;
        }

        public double Latitude { get; }

        public double Longitude { get; }

        public DateTimeOffset Timestamp { get; }

        /// <summary>Horizontal accuracy in metres.</summary>
        public double? Accuracy { get; set; }

        public override string ToString() => $"Latitude: {Latitude}, Longitude: {Longitude}, Accuracy: {Accuracy}, Timestamp: {Timestamp:u}";
    }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message) : base(message)
        {
        }
    }

    public static class Geolocation
    {
        /// <summary>A current fix of the phone's position; null while the phone has none.</summary>
        public static Task<Location> GetLocationAsync()
        {
            if (!Platform.IsGranted("android.permission.ACCESS_FINE_LOCATION") && !Platform.IsGranted("android.permission.ACCESS_COARSE_LOCATION"))
            {
                throw new PermissionException("LocationWhenInUse permission was not granted: Denied");
            }

            var position = DeviceLocation.Position;
            return Task.FromResult(position == null ? null : new Location(position.Latitude, position.Longitude, DateTimeOffset.UtcNow) { Accuracy = position.Accuracy });
        }
    }

    /// <summary>
    /// Not part of Essentials: where the phone is, as the host sets it (null: no fix). Each
    /// request gives a fix of this position taken at that moment.
    /// </summary>
    public static class DeviceLocation
    {
        public static Location Position { get; set; }
    }
}
