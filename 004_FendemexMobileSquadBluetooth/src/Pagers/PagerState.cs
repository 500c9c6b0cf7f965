/*
 * Pager connection stages; each one is the result of one library peripheral state under
 * PeripheralStateExtensions.Convert.
 */
using Fendemex.Mobile.Squad.Bluetooth.Extensions;

namespace Fendemex.Mobile.Squad.Bluetooth.Pagers
{
	public enum PagerState
	{
		Idle,
		Connecting,
		DiscoveringServices,
		Initializing,
		Ready,
        Disconnecting,
    }
}
