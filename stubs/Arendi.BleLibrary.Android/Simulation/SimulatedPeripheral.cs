// Part of the Arendi BLE library stand-in: a remote device as one central sees it, and the link
// to it over the simulated radio.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Arendi.BleLibrary.Local;
using Arendi.BleLibrary.Remote;
using Arendi.BleLibrary.Service;

namespace Arendi.BleLibrary.Simulation
{
    internal class SimulatedPeripheral : IPeripheral
    {
        private readonly SimulatedCentral central;
        private readonly SimulatedPager device;
        private IReadOnlyList<GattService> services;
        private TaskCompletionSource<bool> linkLost = new TaskCompletionSource<bool>();

        public ICentral Central => this.central;

        internal Uuid Uuid { get; }

        internal string Name { get; }

        /// <summary>
        /// The device is looked up on the radio by UUID; without one, connecting waits forever.
        /// </summary>
        internal SimulatedPeripheral(SimulatedCentral central, Uuid uuid, string name)
        {
            this.central = central;
            this.Uuid = uuid ?? throw new ArgumentNullException(nameof(uuid));
            this.Name = name;
            this.device = central.Radio.Pagers.FirstOrDefault(p => Uuid.Matches(p.Uuid, uuid.ToString()));
        }

        public GattService FindService(string uuid) => this.services?.FirstOrDefault(s => Uuid.Matches(s.Uuid, uuid));

        /// <summary>
        /// Waits until the device can be linked (Bluetooth on and permitted, the device free);
        /// false when the timeout passes first.
        /// </summary>
        internal async Task<bool> ConnectAsync(int timeout, CancellationToken cancellationToken)
        {
            var expired = Task.Delay(timeout, cancellationToken);
            while (true)
            {
                var changed = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                EventHandler onChanged = (_, __) => changed.TrySetResult(true);
                this.central.Radio.Changed += onChanged;
                try
                {
                    this.linkLost = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                    if (this.central.IsPermitted && this.device != null && this.device.TryConnect(this))
                    {
                        return true;
                    }

                    if (await Task.WhenAny(changed.Task, expired).ConfigureAwait(false) == expired)
                    {
                        await expired.ConfigureAwait(false);
                        return false;
                    }
                }
                finally
                {
                    this.central.Radio.Changed -= onChanged;
                }
            }
        }

        internal void DiscoverServices() => this.services = this.device.IsLinkedTo(this) ? this.device.Services : null;

        internal async Task WaitForDisconnectAsync(CancellationToken cancellationToken)
        {
            await Task.WhenAny(this.linkLost.Task, Task.Delay(Timeout.Infinite, cancellationToken)).ConfigureAwait(false);
            cancellationToken.ThrowIfCancellationRequested();
        }

        internal void Disconnect() => this.device?.Release(this);

        /// <summary>
        /// Called by the device when the link ends from either side.
        /// </summary>
        internal void OnLinkLost()
        {
            this.services = null;
            this.linkLost.TrySetResult(true);
        }
    }
}
