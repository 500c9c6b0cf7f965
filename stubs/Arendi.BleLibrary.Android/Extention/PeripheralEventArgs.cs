// Stand-in for the event data of Arendi.BleLibrary.Extention.IPeripheralManager.PeripheralAdded.
using System;

namespace Arendi.BleLibrary.Extention
{
    public class PeripheralEventArgs<T> : EventArgs
    {
        public T Peripheral { get; }

        public PeripheralEventArgs(T peripheral)
        {
            this.Peripheral = peripheral;
        }
    }
}
