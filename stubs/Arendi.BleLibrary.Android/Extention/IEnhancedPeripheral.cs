// Stand-in for Arendi.BleLibrary.Extention.IEnhancedPeripheral.
using Arendi.BleLibrary.Remote;

namespace Arendi.BleLibrary.Extention
{
    public interface IEnhancedPeripheral
    {
        IPeripheral Peripheral { get; }
    }
}
