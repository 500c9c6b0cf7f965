// Stand-in for Arendi.BleLibrary.Android.CentralFactory. It gives a central over the default
// simulated radio; while the library is locked, that central reports NotPermitted and finds
// nothing.
using Arendi.BleLibrary.Local;
using Arendi.BleLibrary.Simulation;

namespace Arendi.BleLibrary.Android
{
    public static class CentralFactory
    {
        public static ICentral GetCentral() => new SimulatedCentral(SimulatedRadio.Default, KeyManager.IsUnlocked);
    }
}
