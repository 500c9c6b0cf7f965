// Stand-in for Arendi.BleLibrary.Extention.UpdateSetup, the result of
// EnhancedPeripheral.InitializeAsync. The app always answers null; the stand-in treats any result
// as ready.
namespace Arendi.BleLibrary.Extention
{
    public class UpdateSetup
    {
    }
}
