/*
 * Wraps the peripheral's UART-style GATT service. Bytes sent by the app go to the transmit
 * characteristic in 20-byte pieces, and notifications on the receive characteristic are raised as
 * Received. InitializeAsync finds both characteristics and attaches the handler, but readiness
 * comes from EnableAsync, which turns on notifications and sets IsReady; DisableAsync turns them
 * off. Cleanup leaves IsEnabled untouched, so the next InitializeAsync restores the previous
 * choice.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using Arendi.BleLibrary;
using Arendi.BleLibrary.Extention;
using Arendi.BleLibrary.Service;
using Fendemex.Mobile.Squad.Core;

namespace Fendemex.Mobile.Squad.Bluetooth.Services.Uart
{
    class UartService : BaseService, IUartService
    {
        private const string ServiceUuid = "F2D30100-C437-11E2-883D-0002A5D5C51B";
        private const string ReceiveCharacteristicUuid = "F2D30102-C437-11E2-883D-0002A5D5C51B";
        private const string TransmitCharacteristicUuid = "F2D30101-C437-11E2-883D-0002A5D5C51B";

        private readonly IEnhancedPeripheral peripheral;
        private readonly AsyncLock asyncLock;

        private ICharacteristic receiveCharacteristic;
        private ICharacteristic transmitCharacteristic;

        public event EventHandler<ReceivedEventArgs> Received;

        public bool IsSupported { get; protected set; }

        public bool IsReady { get; protected set; }

        public bool IsEnabled { get; private set; }

        public UartService(IEnhancedPeripheral peripheral)
        {
            this.peripheral = peripheral ?? throw new ArgumentNullException(nameof(peripheral));
            this.asyncLock = new AsyncLock();
        }

        /// <summary>
        /// offset and count select the slice to send. The lock keeps all pieces of one call
        /// contiguous when callers transmit concurrently.
        /// </summary>
        public async Task TransmitAsync(byte[] data, int offset, int count)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            if (!this.IsReady)
            {
                throw new InvalidOperationException("The uart service is not ready");
            }

            using (await this.asyncLock.LockAsync().ConfigureAwait(false))
            {
                await ForEachDataChunkAsync(data, offset, count, chunk => this.transmitCharacteristic.WriteDataAsync(chunk)).ConfigureAwait(false);
            }
        }

        internal override async Task InitializeAsync(CancellationToken cancellationToken)
        {
            var uartservice = this.peripheral.Peripheral.FindService(ServiceUuid);

            // A missing service throws nothing: IsSupported stays false and IsReady is not
            // changed.
            this.IsSupported = uartservice != null;
            if (uartservice != null)
            {
                this.receiveCharacteristic = uartservice.GetCharacteristic(ReceiveCharacteristicUuid);
                if (this.receiveCharacteristic == null)
                {
                    throw new NotSupportedException("The receive characteristic of the uart service is not available.");
                }

                this.transmitCharacteristic = uartservice.GetCharacteristic(TransmitCharacteristicUuid);
                if (this.transmitCharacteristic == null)
                {
                    throw new NotSupportedException("The transmit characteristic of the uart service is not available.");
                }

                // The handler is attached before notifications are toggled, so it is already in
                // place when they are switched on.
                this.receiveCharacteristic.NotificationReceived += this.OnNotificationReceived;

                // A fresh instance has IsEnabled false. Its first initialization therefore
                // disables notifications and leaves IsReady false until EnableAsync is called.
                await (this.IsEnabled ? this.EnableAsync(cancellationToken) : this.DisableAsync(cancellationToken)).ConfigureAwait(false);
            }
        }

        internal override void Cleanup()
        {
            this.IsReady = false;
            if (this.receiveCharacteristic != null)
            {
                this.receiveCharacteristic.NotificationReceived -= this.OnNotificationReceived;
            }
            this.receiveCharacteristic = null;
            this.transmitCharacteristic = null;
        }

        public async Task EnableAsync(CancellationToken cancellationToken = default)
        {
            if (!this.IsSupported)
            {
                throw new NotSupportedException("The uart service is not supported");
            }

            // IsEnabled and IsReady are set only after the await completes, so a failed or
            // canceled call leaves them as they were.
            await this.receiveCharacteristic.ChangeNotificationAsync(true, cancellationToken: cancellationToken).ConfigureAwait(false);
            this.IsEnabled = true;
            this.IsReady = true;
        }

        public async Task DisableAsync(CancellationToken cancellationToken = default)
        {
            // The flags are cleared before the await, so TransmitAsync is refused at once even if
            // switching off notifications fails.
            this.IsEnabled = false;
            this.IsReady = false;
            await this.receiveCharacteristic.ChangeNotificationAsync(false, cancellationToken: cancellationToken).ConfigureAwait(false);
        }

        private void OnNotificationReceived(object sender, NotificationReceivedEventArgs args)
        {
            this.Received?.Invoke(this, new ReceivedEventArgs(args.Data));
        }
    }
}
