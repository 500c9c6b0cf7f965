/*
 * Answers location requests raised by the selected pager. It subscribes to the LocationRequested
 * event of each newly selected pager's location service; a LastKnownLocation request is answered
 * from a cached fix, and a LocationUpdate request asks the injected location service for a new
 * fix, caches it and sends it back. Errors while answering are logged and reported to telemetry.
 */
namespace Fendemex.Mobile.Squad.BusinessLogic.Location
{
    using Fendemex.Log.Slf4Net;
    using Fendemex.Mobile.Squad.Bluetooth.Pagers;
    using Fendemex.Mobile.Squad.Bluetooth.Services.Location;
    using Fendemex.Mobile.Squad.Core.Extensions;
    using Fendemex.Mobile.Squad.Core.Logs;
    using System;
    using System.Threading.Tasks;

    public class LocationManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(LocationManager));

        /// <summary>
        /// Upper bound on waiting for a fresh fix in a LocationUpdate request.
        /// </summary>
        private static readonly TimeSpan LocationRequestTimeout = TimeSpan.FromSeconds(100);

        private readonly ILocationService locationService;

        /// <summary>
        /// Last fix obtained by a LocationUpdate request; until one succeeds it is null and
        /// LastKnownLocation requests send nothing.
        /// </summary>
        private LocationItem lastKnownLocation;

        public LocationManager(IPagerManager pagerManager, ILocationService locationService)
        {
            if (pagerManager == null)
            {
                throw new ArgumentNullException(nameof(pagerManager));
            }

            if (locationService == null)
            {
                throw new ArgumentNullException(nameof(locationService));
            }

            this.locationService = locationService;
            pagerManager.SelectedPagerChanged += (_, args) =>
            {
                if (args.Pager != null)
                {
                    // Remove-then-add keeps a single subscription per pager location service when
                    // the same pager is selected again.
                    args.Pager.LocationService.LocationRequested -= this.OnLocationRequested;
                    args.Pager.LocationService.LocationRequested += this.OnLocationRequested;
                }
            };
        }

        private async void OnLocationRequested(object sender, LocationRequestedEventArgs args)
        {
            // The reply goes back through the same pager location service that raised the request.
            if (!(sender is Bluetooth.Services.Location.ILocationService bleService))
            {
                throw new ArgumentException("Sender must implement ILocationService", nameof(sender));
            }

            if (args == null)
            {
                throw new ArgumentException(nameof(args));
            }

            try
            {
                log.DebugFormat("Location request received; args='{0}'", args);

                switch (args.LocationType)
                {
                    case LocationType.LastKnownLocation:
                        await this.SendLocationAsync(bleService, this.lastKnownLocation).ConfigureAwait(false);
                        break;

                    case LocationType.LocationUpdate:
                        var newLocation = await this
                            .locationService
                            .RequestLocation()
                            .WithTimeout(LocationRequestTimeout)
                            .ConfigureAwait(false);

                        // A null fix leaves both the cache and the pager untouched.
                        if (newLocation != null)
                        {
                            this.lastKnownLocation = newLocation;
                            await this.SendLocationAsync(bleService, newLocation).ConfigureAwait(false);
                        }

                        break;

                    default:
                        // Unknown request types land in the catch below, so they are logged and
                        // reported instead of leaving the handler.
                        throw new NotSupportedException($"{args} is not supported");
                }
            }
            catch (Exception e)
            {
                log.Error("Failed to handle location request", e);
                Telemetry.Report(e);
            }
        }

        /// <summary>
        /// A null location is skipped here, so callers need not check it.
        /// </summary>
        private async Task SendLocationAsync(Bluetooth.Services.Location.ILocationService bleService, LocationItem location)
        {
            if (location != null)
            {
                await bleService.SendLocationAsync(location).ConfigureAwait(false);
                log.DebugFormat("Location sent to pager; location='{0}'", location);
            }
        }
    }
}
