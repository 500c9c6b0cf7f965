// Stand-in for Arendi.BleLibrary.Extention.IPeripheralManager: a scanner with the list of
// peripherals it found or was given.
using System;
using System.Collections.Generic;

namespace Arendi.BleLibrary.Extention
{
    public interface IPeripheralManager<T>
    {
        event EventHandler<PeripheralEventArgs<T>> PeripheralAdded;

        bool IsScanning { get; }

        /// <summary>
        /// A copy of the list, so callers may add and remove while walking it.
        /// </summary>
        IEnumerable<T> Peripherals { get; }

        void Add(T peripheral);

        void Remove(T peripheral);

        void StartScan();

        void StopScan();
    }
}
