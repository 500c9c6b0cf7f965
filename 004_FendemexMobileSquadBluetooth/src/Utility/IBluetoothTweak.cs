/*
 * Declares one operation that resets the service cache of a given pager.
 */
using Fendemex.Mobile.Squad.Bluetooth.Pagers;

namespace Fendemex.Mobile.Squad.Bluetooth.Utility
{
    public interface IBluetoothTweak
    {
        void ResetServiceCache(IPager pager);
    }
}
