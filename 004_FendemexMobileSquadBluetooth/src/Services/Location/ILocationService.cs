/*
 * Declares the contract for a service that raises an event when a location is requested and
 * asynchronously sends location items in return.
 */
using Fendemex.Mobile.Squad.Bluetooth.Pagers;
using Fendemex.Mobile.Squad.Bluetooth.Services.Messaging;
using System;
using System.Threading.Tasks;

namespace Fendemex.Mobile.Squad.Bluetooth.Services.Location
{
    public enum LocationType { LastKnownLocation, LocationUpdate }

    public interface ILocationService : IService
    {
        event EventHandler<LocationRequestedEventArgs> LocationRequested;

        Task SendLocationAsync(LocationItem location);
    }
}
