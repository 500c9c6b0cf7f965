/*
 * Tells Android from iOS by comparing the simple name of the adapter's assembly with fixed names.
 * Pager uses the result to pick its connection timing. A null central throws, while a null
 * adapter, assembly or name anywhere in the chain yields false.
 */
using System;
using Arendi.BleLibrary.Local;

namespace Fendemex.Mobile.Squad.Bluetooth.Extensions
{
	internal static class ICentralExtensions
	{
		#region - Private Constants -

		private const string AssemblyNameAndroid = "Arendi.BleLibrary.Android";
        private const string AssemblyNameiOS = "Arendi.BleLibrary.iOS";

        #endregion

        #region - Public Methods -

        internal static bool IsAndroid(this ICentral central)
		{
			if (central == null)
			{
                throw new ArgumentNullException(nameof(central));
			}

			// object.Equals with a null right side returns false, so a missing adapter is reported
			// as not Android instead of throwing.
			return object.Equals(AssemblyNameAndroid, central.Adapter?.GetAdapterAssembly()?.GetName()?.Name);
		}

		internal static bool IsiOS(this ICentral central)
		{
            if (central == null)
            {
                throw new ArgumentNullException(nameof(central));
            }

            return object.Equals(AssemblyNameiOS, central.Adapter?.GetAdapterAssembly()?.GetName()?.Name);
        }

        #endregion
    }
}
