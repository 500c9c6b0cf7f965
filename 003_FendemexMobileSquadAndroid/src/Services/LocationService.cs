using System.Threading.Tasks;
using Fendemex.Mobile.Squad.Bluetooth.Services.Location;
using Xamarin.Essentials;
using ILocationService = Fendemex.Mobile.Squad.BusinessLogic.Location.ILocationService;

namespace Fendemex.Mobile.Squad.Android.Services
{
    /// <summary>
    /// The phone's own position, for pagers that ask for it.
    /// </summary>
    public class LocationService : ILocationService
    {
        /// <summary>
        /// Null when the phone has no fix; throws when the location permission is missing.
        /// </summary>
        public async Task<LocationItem> RequestLocation()
        {
            var location = await Geolocation.GetLocationAsync().ConfigureAwait(false);
            if (location == null)
            {
                return null;
            }

            return new LocationItem
            {
                Latitude = location.Latitude,
                Longitude = location.Longitude,
                UtcTime = location.Timestamp.UtcDateTime,
                HorizontalAccuracy = location.Accuracy
            };
        }
    }
}
