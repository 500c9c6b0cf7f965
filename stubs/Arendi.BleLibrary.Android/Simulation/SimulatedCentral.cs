// Part of the Arendi BLE library stand-in: the phone's central over a simulated radio.
using System;
using System.Collections.Generic;
using System.Linq;
using Arendi.BleLibrary.Local;
using Arendi.BleLibrary.Remote;

namespace Arendi.BleLibrary.Simulation
{
    public class SimulatedCentral : ICentral
    {
        private readonly bool isPermitted;

        public event EventHandler<CentralStateChangedEventArgs> BluetoothStateChanged;

        public BluetoothState BluetoothState => !this.isPermitted ? BluetoothState.NotPermitted : this.Radio.IsBluetoothOn ? BluetoothState.TurnedOn : BluetoothState.TurnedOff;

        public Adapter Adapter { get; } = new Adapter();

        /// <summary>
        /// A central that may use the radio, as an unlocked library gives.
        /// </summary>
        public SimulatedCentral(SimulatedRadio radio)
            : this(radio, true)
        {
        }

        internal SimulatedCentral(SimulatedRadio radio, bool isPermitted)
        {
            this.Radio = radio ?? throw new ArgumentNullException(nameof(radio));
            this.isPermitted = isPermitted;
            if (isPermitted)
            {
                radio.BluetoothChanged += (_, __) => this.BluetoothStateChanged?.Invoke(this, new CentralStateChangedEventArgs(this.BluetoothState));
            }
        }

        public IPeripheral CreatePeripheralByUuid(Uuid uuid, string name) => new SimulatedPeripheral(this, uuid, name);

        internal SimulatedRadio Radio { get; }

        internal bool IsPermitted => this.isPermitted;

        /// <summary>
        /// The devices a scan sees: those not connected, while Bluetooth is on and permitted.
        /// </summary>
        internal IEnumerable<SimulatedPager> Advertisers => this.isPermitted && this.Radio.IsBluetoothOn ? this.Radio.Pagers.Where(p => !p.IsConnected) : Enumerable.Empty<SimulatedPager>();
    }
}
