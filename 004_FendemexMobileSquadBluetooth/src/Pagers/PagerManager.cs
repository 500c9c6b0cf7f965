/*
 * Runs a library peripheral manager that scans for peripherals advertising the pager
 * identification service and wraps each one in a Pager. Peripherals with a name are announced
 * through PagerDiscovered. The selected pager is kept in the native manager's list even when no
 * scan runs, while StopScan drops every other pager found. Setting SelectedPager logs telemetry,
 * updates the list and raises SelectedPagerChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Arendi.BleLibrary;
using Arendi.BleLibrary.Local;
using Arendi.BleLibrary.Extention;
using Arendi.BleLibrary.Remote;
using Arendi.BleLibrary.Utility;
using Splat;
using Fendemex.Mobile.Squad.Core.Logs;

namespace Fendemex.Mobile.Squad.Bluetooth.Pagers
{
    public class PagerManager : IPagerManager
    {
        #region - Private Fields -

        private readonly IPeripheralManager<Pager> nativeManager;

        /// <summary>
        /// Backing field for SelectedPager; it is changed only by the setter, so the list updates
        /// and the event always go with it.
        /// </summary>
        private IPager selectedPager;

        #endregion

        #region - Public Events -

        public event EventHandler<PagerEventArgs> PagerDiscovered;

        public event EventHandler<PagerEventArgs> SelectedPagerChanged;

        #endregion

        #region - Public Properties -

        public IPager SelectedPager
        {
            get => selectedPager;
            set
            {
                // Reference comparison: setting the same instance again logs nothing and raises no
                // event.
                if (selectedPager == value)
                {
                    return;
                }

                Telemetry.Identify(value?.Name, null);
                Telemetry.Track("SelectedPagerChanged", new Dictionary<string, string>()
                {
                    {"Pager.New", value?.Name},
                    {"Pager.Previous", selectedPager?.Name},
                });

                // While a scan runs, the previous pager stays in the list; StopScan removes it
                // later because it is no longer selected.
                if (selectedPager is Pager previousPager && !nativeManager.IsScanning)
                {
                    nativeManager.Remove(previousPager);
                }

                // Adds only a pager that is missing from the list. A pager taken from
                // PagerDiscovered is already listed, while one built by ConnectToPager from a UUID
                // is added here.
                if (value is Pager newPager && nativeManager.Peripherals.All(x => x != newPager))
                {
                    nativeManager.Add(newPager);
                }

                selectedPager = value;
                // Also raised with a null value, so listeners learn that the selection was cleared.
                SelectedPagerChanged?.Invoke(this, new PagerEventArgs(value));
            }
        }

        #endregion

        #region - Constructors -

        public PagerManager()
        {
            nativeManager = new NativePagerManager();
            // Every found pager stays in the list, but one without a name is never announced.
            nativeManager.PeripheralAdded += (_, args) =>
            {
                if (!string.IsNullOrEmpty(args.Peripheral.Name))
                {
                    PagerDiscovered?.Invoke(this, new PagerEventArgs(args.Peripheral));
                }
            };
        }

        #endregion

        #region - Public Methods -

        /// <summary>
        /// Repeated calls during a scan do nothing and log nothing.
        /// </summary>
        public void StartScan()
        {
            if (nativeManager.IsScanning)
            {
                return;
            }

            Telemetry.Track("StartScan", null);

            // Announces the current selection, which is already in the list, before scanning
            // starts.
            if (SelectedPager != null)
            {
                PagerDiscovered?.Invoke(this, new PagerEventArgs(SelectedPager));
            }

            nativeManager.StartScan();
        }

        public void StopScan()
        {
            if (!nativeManager.IsScanning)
            {
                return;
            }

            Telemetry.Track("StopScan", null);
            // The scan is stopped before the list is pruned.
            nativeManager.StopScan();

            // Every pager found by the scan is dropped when the scan stops, except the selected
            // one; the list is copied first because Remove changes it.
            foreach (var pager in nativeManager.Peripherals.ToList())
            {
                // Reference comparison, so only the selected instance itself is kept.
                if (pager != SelectedPager)
                {
                    nativeManager.Remove(pager);
                }
            }
        }

        #endregion

        #region - Native Manager -

        private class NativePagerManager : PeripheralManager<Pager>
        {
            /// <summary>
            /// The factory wraps each found peripheral in a new Pager, and the UUID filter limits
            /// the scan to peripherals advertising the identification service.
            /// </summary>
            public NativePagerManager()
                : base(Locator.Current.GetService<ICentral>(), (peripheral, _, __) => new Pager(peripheral))
            {
                UuidFilter = new[] { new Arendi.BleLibrary.Uuid(Pager.IdentificationService) };
            }

            /// <summary>
            /// Returns false for every pager; this class removes pagers itself through
            /// SelectedPager and StopScan.
            /// </summary>
            protected override bool CheckRemove(Pager peripheral) => false;
        }

        #endregion
    }
}
