/*
 * Wraps the peripheral's location GATT service. LocationRequested is raised when the device sends
 * a request notification. SendLocationAsync answers by packing a LocationItem into a little-endian
 * record and writing it to the send characteristic. InitializeAsync must succeed before sending.
 * Cleanup detaches the handler and clears both characteristics.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using Arendi.BleLibrary.Extention;
using Arendi.DotNETLibrary.Utility;
using Arendi.BleLibrary.Service;

namespace Fendemex.Mobile.Squad.Bluetooth.Services.Location
{
    class LocationService : BaseService, ILocationService
    {
        private const string ServiceUuid = "F2D30400-C437-11E2-883D-0002A5D5C51B";
        private const string RequestCharacteristicUuid = "F2D30402-C437-11E2-883D-0002A5D5C51B";
        private const string SendCharacteristicUuid = "F2D30401-C437-11E2-883D-0002A5D5C51B";

        private readonly IEnhancedPeripheral peripheral;

        private ICharacteristic requestCharacteristic;
        private ICharacteristic sendCharacteristic;

        public event EventHandler<LocationRequestedEventArgs> LocationRequested;

        public bool IsSupported { get; protected set; }

        public bool IsReady { get; protected set; }

        public LocationService(IEnhancedPeripheral peripheral)
        {
            this.peripheral = peripheral ?? throw new ArgumentNullException(nameof(peripheral));
        }

        public async Task SendLocationAsync(LocationItem location)
        {
            if (location == null)
            {
                throw new ArgumentNullException(nameof(location));
            }

            if (!this.IsReady)
            {
                throw new InvalidOperationException("The location service is not available");
            }

            // The record is 15 bytes, or 19 when accuracy is present. Latitude sits at 0,
            // longitude at 4 and the two-byte year at 8. Month, day, hour, minute and second fill
            // bytes 10 to 14, and accuracy starts at 15.
            var data = new byte[location.HorizontalAccuracy.HasValue ? 4 + 4 + 7 + 4 : 4 + 4 + 7];

            // Coordinates are scaled by 10^7 and truncated toward zero: 47.12345678 becomes
            // 471234567, and -8.5 becomes -85000000.
            BufferAccess.WriteInt32LittleEndian((int)(location.Latitude * 10000000), data, 0);
            BufferAccess.WriteInt32LittleEndian((int)(location.Longitude * 10000000), data, 4);
            // Date and time fields come from UtcTime as given, with whole seconds only; fractions
            // of a second are dropped.
            BufferAccess.WriteUInt16LittleEndian((ushort)location.UtcTime.Year, data, 8);
            BufferAccess.WriteUInt8((byte)location.UtcTime.Month, data, 10);
            BufferAccess.WriteUInt8((byte)location.UtcTime.Day, data, 11);
            BufferAccess.WriteUInt8((byte)location.UtcTime.Hour, data, 12);
            BufferAccess.WriteUInt8((byte)location.UtcTime.Minute, data, 13);
            BufferAccess.WriteUInt8((byte)location.UtcTime.Second, data, 14);
            if (location.HorizontalAccuracy != null)
                BufferAccess.WriteInt32LittleEndian((int)(location.HorizontalAccuracy * 100), data, 15);

            await this.sendCharacteristic.WriteDataAsync(data).ConfigureAwait(false);
        }

        internal override async Task InitializeAsync(CancellationToken cancellationToken)
        {
            var locationService = this.peripheral.Peripheral.FindService(ServiceUuid);

            // A missing service is not an error here: IsSupported and IsReady both end up false
            // and nothing is thrown. A missing characteristic does throw.
            this.IsSupported = locationService != null;
            if (locationService != null)
            {
                this.requestCharacteristic = locationService.GetCharacteristic(RequestCharacteristicUuid);
                if (this.requestCharacteristic == null)
                {
                    throw new NotSupportedException("The request characteristic of the location service is not available.");
                }

                this.sendCharacteristic = locationService.GetCharacteristic(SendCharacteristicUuid);
                if (this.sendCharacteristic == null)
                {
                    throw new NotSupportedException("The send characteristic of the location service is not available.");
                }

                // Notifications are enabled before the handler is attached, so a failure here
                // leaves IsReady false and no handler subscribed.
                await this.requestCharacteristic.ChangeNotificationAsync(true, cancellationToken: cancellationToken).ConfigureAwait(false);

                this.requestCharacteristic.NotificationReceived += this.OnNotificationReceived;
            }
            this.IsReady = locationService != null;
        }

        internal override void Cleanup()
        {
            this.IsReady = false;
            if (this.requestCharacteristic != null)
            {
                // Detaching the handler stops LocationRequested from firing for notifications that
                // arrive after cleanup.
                this.requestCharacteristic.NotificationReceived -= this.OnNotificationReceived;
            }
            this.requestCharacteristic = null;
            this.sendCharacteristic = null;
        }

        private void OnNotificationReceived(object sender, NotificationReceivedEventArgs args)
        {
            // A malformed request makes the event args constructor throw before any subscriber is
            // called.
            this.LocationRequested?.Invoke(this, new LocationRequestedEventArgs(args.Data));
        }
    }
}
