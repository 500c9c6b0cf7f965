/*
 * Maps each library peripheral state one-to-one onto PagerState; InitializingService becomes
 * Initializing. An unlisted state throws ArgumentOutOfRangeException. Pager.State and Pager's
 * state handler both call this, so a library state with no mapping surfaces as an exception there.
 */
using System;
using Arendi.BleLibrary;
using Arendi.BleLibrary.Local;
using Fendemex.Mobile.Squad.Bluetooth.Pagers;


namespace Fendemex.Mobile.Squad.Bluetooth.Extensions
{
	internal static class PeripheralStateExtensions
	{
        #region - Peripheral States -

        internal static PagerState Convert(this Arendi.BleLibrary.Extention.PeripheralState state)
		{
			switch (state)
			{
				case Arendi.BleLibrary.Extention.PeripheralState.Idle:
					return PagerState.Idle;
				case Arendi.BleLibrary.Extention.PeripheralState.Connecting:
					return PagerState.Connecting;
				case Arendi.BleLibrary.Extention.PeripheralState.DiscoveringServices:
					return PagerState.DiscoveringServices;
				case Arendi.BleLibrary.Extention.PeripheralState.InitializingService:
					return PagerState.Initializing;
				case Arendi.BleLibrary.Extention.PeripheralState.Ready:
					return PagerState.Ready;
				case Arendi.BleLibrary.Extention.PeripheralState.Disconnecting:
					return PagerState.Disconnecting;
				default:
					throw new System.ArgumentOutOfRangeException(nameof(state), state, null);
			}
		}
        #endregion
    }
}
