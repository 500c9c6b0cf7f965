// Stand-in for Arendi.BleLibrary.Extention.PeripheralState: the connection states of an
// EnhancedPeripheral, in the order a connection goes through them.
namespace Arendi.BleLibrary.Extention
{
    public enum PeripheralState
    {
        Idle,
        Connecting,
        DiscoveringServices,
        InitializingService,
        Ready,
        Disconnecting,
    }
}
