using Android.Bluetooth;
using Android.Runtime;
using Fendemex.Mobile.Squad.Bluetooth.Utility;

namespace Fendemex.Mobile.Squad.Android.Services
{
    class BluetoothTweakService : IBluetoothTweak
    {
    }
}
