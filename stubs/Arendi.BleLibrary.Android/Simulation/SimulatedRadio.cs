// Part of the Arendi BLE library stand-in: the simulated radio between the phone and the pagers
// in range, loaded from SimulatedPagers.xml beside this assembly. Tests and hosts use it; the
// app's code never does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Arendi.BleLibrary.Simulation
{
    public class SimulatedRadio
    {
        private static readonly Lazy<SimulatedRadio> defaultRadio = new Lazy<SimulatedRadio>(() => new SimulatedRadio());

        private readonly object sync = new object();
        private bool isBluetoothOn = true;

        /// <summary>
        /// The radio that CentralFactory.GetCentral() uses.
        /// </summary>
        public static SimulatedRadio Default => defaultRadio.Value;

        public IReadOnlyList<SimulatedPager> Pagers { get; }

        /// <summary>
        /// Switching Bluetooth off drops every link; each switch raises BluetoothStateChanged on
        /// the centrals over this radio.
        /// </summary>
        public bool IsBluetoothOn
        {
            get => this.isBluetoothOn;
            set
            {
                lock (this.sync)
                {
                    if (this.isBluetoothOn == value)
                    {
                        return;
                    }

                    this.isBluetoothOn = value;
                }

                if (!value)
                {
                    foreach (var pager in this.Pagers)
                    {
                        pager.Release(null);
                    }
                }

                this.BluetoothChanged?.Invoke(this, EventArgs.Empty);
                this.OnChanged();
            }
        }

        /// <summary>
        /// A new radio with fresh pagers from the settings file.
        /// </summary>
        public SimulatedRadio()
        {
            var settings = XDocument.Load(Path.Combine(Path.GetDirectoryName(typeof(SimulatedRadio).Assembly.Location), "SimulatedPagers.xml"));
            this.Pagers = settings.Root.Elements("pager")
                .Select(p => new SimulatedPager(this, (string)p.Attribute("name"), (string)p.Attribute("uuid"), (string)p.Attribute("serialNumber"), (string)p.Attribute("pagerId")))
                .ToList();
        }

        internal event EventHandler BluetoothChanged;

        /// <summary>
        /// Raised when Bluetooth switches or a link ends, which may let a waiting connect go on or
        /// a device advertise again.
        /// </summary>
        internal event EventHandler Changed;

        internal void OnChanged() => this.Changed?.Invoke(this, EventArgs.Empty);
    }
}
