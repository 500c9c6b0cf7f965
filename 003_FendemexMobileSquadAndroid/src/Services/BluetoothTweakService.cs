using Android.Runtime;
using Fendemex.Log.Slf4Net;
using Fendemex.Mobile.Squad.Bluetooth.Pagers;
using Fendemex.Mobile.Squad.Bluetooth.Utility;

namespace Fendemex.Mobile.Squad.Android.Services
{
    class BluetoothTweakService : IBluetoothTweak
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(BluetoothTweakService));

        /// <summary>
        /// Called by the pager when a service it needs is missing. The BLE library in use gives no
        /// way to drop a device's cached service list, so the request is logged.
        /// </summary>
        public void ResetServiceCache(IPager pager)
        {
            log.DebugFormat("ResetServiceCache; pager='{0}'", pager?.Name);
        }
    }
}
