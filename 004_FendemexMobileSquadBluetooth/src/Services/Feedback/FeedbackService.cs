/*
 * Wraps the peripheral's feedback GATT service. InitializeAsync finds its four characteristics and
 * turns on notifications for host name, payload and port, and incoming notifications feed one
 * shared FeedbackItemBuilder. When port bytes complete an item, the builder is cleared and
 * FeedbackReceived is raised. Out-of-order or incomplete data makes the service write InvalidData
 * to the status characteristic. Callers can also write a status through SendStatusAsync. Cleanup
 * detaches the handlers and drops the characteristics, so a later InitializeAsync starts over.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using Arendi.BleLibrary.Extention;
using Arendi.BleLibrary.Service;
using Fendemex.Mobile.Squad.Core.Logs;

namespace Fendemex.Mobile.Squad.Bluetooth.Services.Feedback
{
    class FeedbackService : BaseService, IFeedbackService
    {
        private const string ServiceUuid = "F2D30300-C437-11E2-883D-0002A5D5C51B";
        private const string HostnameCharacteristicUuid = "F2D30302-C437-11E2-883D-0002A5D5C51B";
        private const string PayloadCharacteristicUuid = "F2D30303-C437-11E2-883D-0002A5D5C51B";
        private const string PortCharacteristicUuid = "F2D30301-C437-11E2-883D-0002A5D5C51B";
        private const string StatusCharacteristicUuid = "F2D30304-C437-11E2-883D-0002A5D5C51B";

        private readonly IEnhancedPeripheral peripheral;
        private readonly FeedbackItemBuilder feedbackItemBuilder;

        private ICharacteristic hostnameCharacteristic;
        private ICharacteristic payloadCharacteristic;
        private ICharacteristic portCharacteristic;
        private ICharacteristic statusCharacteristic;

        public event EventHandler<FeedbackEventArgs> FeedbackReceived;

        public bool IsSupported { get; protected set; }

        public bool IsReady { get; protected set; }

        public FeedbackService(IEnhancedPeripheral peripheral)
        {
            this.peripheral = peripheral ?? throw new ArgumentNullException(nameof(peripheral));
            this.feedbackItemBuilder = new FeedbackItemBuilder();
        }

        public async Task SendStatusAsync(FeedbackStatus status)
        {
            // The enum check runs before the ready check, so an undefined value is rejected even
            // when the service is not ready. The status is written as a single byte.
            if(!Enum.IsDefined(typeof(FeedbackStatus), status))
            {
                throw new ArgumentException($"{status} is not a valid FeedbackStatus.", nameof(status));
            }

            if (!this.IsReady)
            {
                throw new InvalidOperationException("The feedback service is not available");
            }

            await this.statusCharacteristic.WriteDataAsync(new []{ (byte)status }).ConfigureAwait(false);
        }

        internal override async Task InitializeAsync(CancellationToken cancellationToken)
        {
            var feedbackservice = this.peripheral.Peripheral.FindService(ServiceUuid);

            // IsSupported is set before any characteristic is checked. It can therefore be true
            // even when InitializeAsync then throws for a missing characteristic and IsReady stays
            // false.
            this.IsSupported = feedbackservice != null;
            if (feedbackservice != null)
            {
                this.hostnameCharacteristic = feedbackservice.GetCharacteristic(HostnameCharacteristicUuid);
                if (this.hostnameCharacteristic == null)
                {
                    throw new NotSupportedException("The request characteristic of the feedback service is not available.");
                }

                this.payloadCharacteristic = feedbackservice.GetCharacteristic(PayloadCharacteristicUuid);
                if (this.payloadCharacteristic == null)
                {
                    throw new NotSupportedException("The payload characteristic of the feedback service is not available.");
                }

                this.portCharacteristic = feedbackservice.GetCharacteristic(PortCharacteristicUuid);
                if (this.portCharacteristic == null)
                {
                    throw new NotSupportedException("The port characteristic of the feedback service is not available.");
                }

                this.statusCharacteristic = feedbackservice.GetCharacteristic(StatusCharacteristicUuid);
                if (this.statusCharacteristic == null)
                {
                    throw new NotSupportedException("The status characteristic of the feedback service is not available.");
                }

                // Each subscription is enabled on the device before its handler is attached. A
                // cancellation or failure in these awaits leaves IsReady false.
                await this.hostnameCharacteristic.ChangeNotificationAsync(true, cancellationToken: cancellationToken).ConfigureAwait(false);
                this.hostnameCharacteristic.NotificationReceived += this.OnHostnameNotificationReceived;

                await this.payloadCharacteristic.ChangeNotificationAsync(true, cancellationToken: cancellationToken).ConfigureAwait(false);
                this.payloadCharacteristic.NotificationReceived += this.OnPayloadNotificationReceived;

                await this.portCharacteristic.ChangeNotificationAsync(true, cancellationToken: cancellationToken).ConfigureAwait(false);
                this.portCharacteristic.NotificationReceived += this.OnPortNotificationReceived;
            }
            else
            {
                throw new NotSupportedException("The feedback service is not available.");
            }
            // Reached only after every characteristic was found and all three subscriptions
            // succeeded.
            this.IsReady = true;
        }

        internal override void Cleanup()
        {
            // Clearing IsReady first makes SendStatusAsync refuse to write while the
            // characteristics are being dropped. The null checks allow this method to run after a
            // partial or failed InitializeAsync.
            this.IsReady = false;
            if (this.hostnameCharacteristic != null)
            {
                this.hostnameCharacteristic.NotificationReceived -= this.OnHostnameNotificationReceived;
            }
            if (this.payloadCharacteristic != null)
            {
                this.payloadCharacteristic.NotificationReceived -= this.OnPayloadNotificationReceived;
            }
            if (this.portCharacteristic != null)
            {
                this.portCharacteristic.NotificationReceived -= this.OnPortNotificationReceived;
            }
            this.hostnameCharacteristic = null;
            this.payloadCharacteristic = null;
            this.portCharacteristic = null;
            this.statusCharacteristic = null;
        }

        private void OnHostnameNotificationReceived(object sender, NotificationReceivedEventArgs args)
        {
            // A host name notification that arrives after payload or port bytes makes the builder
            // discard the earlier item and begin a new one.
            this.feedbackItemBuilder.AddHostnameBytes(args.Data);
        }

        /// <summary>
        /// This is an async void handler, so an uncaught exception could not reach a caller; a
        /// failed status write is only reported to telemetry.
        /// </summary>
        private async void OnPayloadNotificationReceived(object sender, NotificationReceivedEventArgs args)
        {
            // Payload bytes are refused when no host name has arrived yet or port bytes have
            // already started. The device is then told that the data is invalid.
            if (!this.feedbackItemBuilder.AddPayloadBytes(args.Data))
            {
                try
                {
                    await this.SendStatusAsync(FeedbackStatus.InvalidData).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    Telemetry.Report(ex, SeverityLevel.Information, null);
                }
            }
        }

        private async void OnPortNotificationReceived(object sender, NotificationReceivedEventArgs args)
        {
            FeedbackItem item = default(FeedbackItem);
            bool built;
            try
            {
                // Port bytes are refused until host name and payload bytes exist, and TryBuild
                // runs only once they are accepted.
                built = this.feedbackItemBuilder.AddPortBytes(args.Data) && this.feedbackItemBuilder.TryBuild(out item);
            }
            catch (Exception ex)
            {
                // The port value may arrive over several notifications; wait for the next one.
                Telemetry.Report(ex, SeverityLevel.Information, null);
                return;
            }
            // Example: host name bytes, then payload bytes, then port bytes 0x1F 0x90 yield an
            // item with port 8080.
            if (built)
            {
                // Clearing the builder before raising the event leaves it ready for the next host
                // name. The item already holds its own decoded strings and port.
                this.feedbackItemBuilder.Reset();
                this.FeedbackReceived?.Invoke(this, new FeedbackEventArgs(item));
            }
            else
            {
                try
                {
                    await this.SendStatusAsync(FeedbackStatus.InvalidData).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    Telemetry.Report(ex, SeverityLevel.Information, null);
                }
            }
        }
    }
}
