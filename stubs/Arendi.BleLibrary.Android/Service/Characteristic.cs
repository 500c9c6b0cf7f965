// Stand-in for the Arendi characteristic implementation, here on a simulated device: reads and
// writes go to the device, notifications come from it.
using System;
using System.Threading;
using System.Threading.Tasks;
using Arendi.BleLibrary.Simulation;

namespace Arendi.BleLibrary.Service
{
    internal class Characteristic : ICharacteristic
    {
        private readonly SimulatedPager device;
        private readonly Func<byte[]> read;
        private readonly Action<byte[]> write;
        private volatile bool isNotifying;

        public event EventHandler<NotificationReceivedEventArgs> NotificationReceived;

        internal string Uuid { get; }

        internal Characteristic(SimulatedPager device, string uuid, Func<byte[]> read = null, Action<byte[]> write = null)
        {
            this.device = device;
            this.Uuid = uuid;
            this.read = read;
            this.write = write;
        }

        public Task<byte[]> ReadDataAsync(int timeout, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            this.CheckConnected();
            if (this.read == null)
            {
                throw new InvalidOperationException($"Characteristic {this.Uuid} is not readable");
            }

            return Task.FromResult(this.read());
        }

        public Task WriteDataAsync(byte[] data)
        {
            this.CheckConnected();
            if (this.write == null)
            {
                throw new InvalidOperationException($"Characteristic {this.Uuid} is not writable");
            }

            this.write((byte[])data.Clone());
            return Task.CompletedTask;
        }

        public Task ChangeNotificationAsync(bool enable, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            this.CheckConnected();
            this.isNotifying = enable;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sends a notification from the device; dropped while the host has notifications off.
        /// </summary>
        internal void Notify(byte[] data)
        {
            if (this.isNotifying && this.device.IsConnected)
            {
                this.device.Post(() => this.NotificationReceived?.Invoke(this, new NotificationReceivedEventArgs(data)));
            }
        }

        /// <summary>
        /// A new connection starts with notifications off.
        /// </summary>
        internal void Reset() => this.isNotifying = false;

        private void CheckConnected()
        {
            if (!this.device.IsConnected)
            {
                throw new InvalidOperationException("The device is not connected");
            }
        }
    }
}
