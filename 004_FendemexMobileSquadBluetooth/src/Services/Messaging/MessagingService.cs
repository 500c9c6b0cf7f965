/*
 * Wraps the peripheral's messaging GATT service. A message is sent as one write of the address
 * identifier, followed by the UTF-8 text in 20-byte pieces. InitializeAsync only looks up the two
 * characteristics and subscribes to nothing. SendMessageAsync needs InitializeAsync to have
 * succeeded.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Text;
using Arendi.BleLibrary.Extention;
using Arendi.BleLibrary.Service;
using Fendemex.Mobile.Squad.Core;

namespace Fendemex.Mobile.Squad.Bluetooth.Services.Messaging
{
    class MessagingService : BaseService, IMessagingService
    {
        private const string ServiceUuid = "F2D30200-C437-11E2-883D-0002A5D5C51B";
        private const string AddressIdentifierCharacteristicUuid = "F2D30201-C437-11E2-883D-0002A5D5C51B";
        private const string TextCharacteristicUuid = "F2D30202-C437-11E2-883D-0002A5D5C51B";

        private readonly IEnhancedPeripheral peripheral;
        private readonly AsyncLock asyncLock;

        private ICharacteristic addressIdentifierCharacteristic;
        private ICharacteristic textCharacteristic;

        public bool IsSupported { get; protected set; }

        public bool IsReady { get; protected set; }

        public MessagingService(IEnhancedPeripheral peripheral)
        {
            this.peripheral = peripheral ?? throw new ArgumentNullException(nameof(peripheral));
            this.asyncLock = new AsyncLock();
        }

        public async Task SendMessageAsync(MessageItem message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            // The limit of 1 to 8 counts string characters, not encoded bytes.
            if (string.IsNullOrEmpty(message.AddressIdentifier) || message.AddressIdentifier.Length > 8)
            {
                throw new ArgumentException("The address identifier must be between 1 and 8 characters", nameof(message));
            }

            if (string.IsNullOrEmpty(message.Content))
            {
                throw new ArgumentException("The content must contain at least one character", nameof(message));
            }

            if (!this.IsReady)
            {
                throw new InvalidOperationException("The messaging service is not available");
            }

            // Both strings are encoded before taking the lock, so the lock covers only the writes.
            var addressIdentifier = Encoding.UTF8.GetBytes(message.AddressIdentifier);
            var content = Encoding.UTF8.GetBytes(message.Content);

            // The lock keeps the address write and all text pieces of one message together, so
            // concurrent sends cannot interleave their pieces.
            using (await asyncLock.LockAsync().ConfigureAwait(false))
            {
                await this.addressIdentifierCharacteristic.WriteDataAsync(addressIdentifier).ConfigureAwait(false);

                await ForEachDataChunkAsync(content, chunk => this.textCharacteristic.WriteDataAsync(chunk)).ConfigureAwait(false);

                // When the last chunk is full, we need to explicitly write an empty array
                if (content.Length % MaxChunkSize == 0)
                {
                    // Example: 40 content bytes go out as pieces of 20 and 20 followed by this
                    // empty write. 25 bytes go out as 20 and 5 with no empty write.
                    await this.textCharacteristic.WriteDataAsync(new byte[0]).ConfigureAwait(false);
                }
            }
        }

        internal override Task InitializeAsync(CancellationToken cancellationToken)
        {
            var messagingservice = this.peripheral.Peripheral.FindService(ServiceUuid);

            this.IsSupported = messagingservice != null;
            if (messagingservice != null)
            {
                this.addressIdentifierCharacteristic = messagingservice.GetCharacteristic(AddressIdentifierCharacteristicUuid);
                if (this.addressIdentifierCharacteristic == null)
                {
                    throw new NotSupportedException("The address identifier characteristic of the messaging service is not available.");
                }

                this.textCharacteristic = messagingservice.GetCharacteristic(TextCharacteristicUuid);
                if(this.textCharacteristic == null)
                {
                    throw new NotSupportedException("The text characteristic of the messaging service is not available.");
                }
            }
            else
            {
                // Here a missing service throws, which leaves IsSupported false and IsReady
                // unchanged.
                throw new NotSupportedException("The messaging service is not available.");
            }
            this.IsReady = true;
            // Task.Delay(0, token) returns a completed task, or a canceled one if the token is
            // already canceled. The method honours cancellation without awaiting anything.
            return Task.Delay(0, cancellationToken);
        }

        internal override void Cleanup()
        {
            // Clearing IsReady first makes later sends fail with InvalidOperationException, so
            // they do not use the dropped characteristics.
            this.IsReady = false;
            this.addressIdentifierCharacteristic = null;
            this.textCharacteristic = null;
        }
    }
}
