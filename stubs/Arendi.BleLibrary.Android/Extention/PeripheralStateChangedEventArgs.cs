// Stand-in for Arendi.BleLibrary.Extention.PeripheralStateChangedEventArgs.
using System;

namespace Arendi.BleLibrary.Extention
{
    public class PeripheralStateChangedEventArgs : EventArgs
    {
        public PeripheralState PreviousState { get; }

        public PeripheralState NewState { get; }

        public PeripheralStateChangedEventArgs(PeripheralState previousState, PeripheralState newState)
        {
            this.PreviousState = previousState;
            this.NewState = newState;
        }
    }
}
