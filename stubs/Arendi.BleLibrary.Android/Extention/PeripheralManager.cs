// Stand-in for Arendi.BleLibrary.Extention.PeripheralManager: scans for advertising devices, makes
// a peripheral for each new one through the factory and keeps the list; the peripherals it removes
// are disposed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Arendi.BleLibrary.Local;
using Arendi.BleLibrary.Remote;
using Arendi.BleLibrary.Simulation;
using Arendi.BleLibrary.Utility;

namespace Arendi.BleLibrary.Extention
{
    public class PeripheralManager<T> : IPeripheralManager<T> where T : EnhancedPeripheral
    {
        private readonly SimulatedCentral central;
        private readonly Func<IPeripheral, string, Uuid[], T> factory;
        private readonly List<T> peripherals = new List<T>();

        public event EventHandler<PeripheralEventArgs<T>> PeripheralAdded;

        public bool IsScanning { get; private set; }

        public IEnumerable<T> Peripherals
        {
            get
            {
                lock (this.peripherals)
                {
                    return this.peripherals.ToArray();
                }
            }
        }

        /// <summary>
        /// Only devices that advertise one of these services are picked up; null takes every
        /// device.
        /// </summary>
        public Uuid[] UuidFilter { get; set; }

        /// <summary>
        /// The factory gets the peripheral, its advertised name and its advertised services.
        /// </summary>
        public PeripheralManager(ICentral central, Func<IPeripheral, string, Uuid[], T> factory)
        {
            this.central = (SimulatedCentral)central ?? throw new ArgumentNullException(nameof(central));
            this.factory = factory ?? throw new ArgumentNullException(nameof(factory));
        }

        public void Add(T peripheral)
        {
            lock (this.peripherals)
            {
                if (!this.peripherals.Contains(peripheral))
                {
                    this.peripherals.Add(peripheral);
                }
            }
        }

        /// <summary>
        /// Takes the peripheral off the list and disposes it, which drops its link and ends its
        /// reconnecting.
        /// </summary>
        public void Remove(T peripheral)
        {
            lock (this.peripherals)
            {
                if (!this.peripherals.Remove(peripheral))
                {
                    return;
                }
            }

            peripheral.Dispose();
        }

        /// <summary>
        /// Reports are delivered on a thread of the library; devices that appear while the scan
        /// runs are reported too.
        /// </summary>
        public void StartScan()
        {
            if (this.IsScanning)
            {
                return;
            }

            this.IsScanning = true;
            LibraryLog.Write(LibraryLogLevel.Debug, typeof(PeripheralManager<>), "Scan started");
            this.central.Radio.Changed += this.OnRadioChanged;
            Task.Run(() => this.Discover());
        }

        public void StopScan()
        {
            this.IsScanning = false;
            this.central.Radio.Changed -= this.OnRadioChanged;
            LibraryLog.Write(LibraryLogLevel.Debug, typeof(PeripheralManager<>), "Scan stopped");
        }

        /// <summary>
        /// Asked for each listed peripheral that is idle and no longer advertising; true takes it
        /// off the list.
        /// </summary>
        protected virtual bool CheckRemove(T peripheral) => true;

        private void OnRadioChanged(object sender, EventArgs args) => Task.Run(() => this.Discover());

        private void Discover()
        {
            var added = new List<T>();
            lock (this.peripherals)
            {
                if (!this.IsScanning)
                {
                    return;
                }

                var advertising = this.central.Advertisers.Where(d => this.UuidFilter == null || this.UuidFilter.Any(f => d.AdvertisedServices.Contains(f))).ToList();
                foreach (var device in advertising.Where(d => !this.peripherals.Any(p => Uuid.Matches(p.Uuid.ToString(), d.Uuid))))
                {
                    var peripheral = this.factory(new SimulatedPeripheral(this.central, new Uuid(device.Uuid), device.Name), device.Name, device.AdvertisedServices);
                    this.peripherals.Add(peripheral);
                    added.Add(peripheral);
                }

                this.peripherals.RemoveAll(p => p.State == PeripheralState.Idle && !advertising.Any(d => Uuid.Matches(p.Uuid.ToString(), d.Uuid)) && this.CheckRemove(p));
            }

            foreach (var peripheral in added)
            {
                LibraryLog.Write(LibraryLogLevel.Info, typeof(PeripheralManager<>), $"Found {peripheral.Name} ({peripheral.Uuid})");
                this.PeripheralAdded?.Invoke(this, new PeripheralEventArgs<T>(peripheral));
            }
        }
    }
}
