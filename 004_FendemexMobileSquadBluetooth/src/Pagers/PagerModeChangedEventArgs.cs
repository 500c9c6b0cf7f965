/*
 * Reduces the library's peripheral mode to one flag: Auto gives IsActive true, and any other mode
 * gives false.
 */
using System;
using Arendi.BleLibrary;
using Arendi.BleLibrary.Local;
using Arendi.BleLibrary.Extention;

namespace Fendemex.Mobile.Squad.Bluetooth.Pagers
{
	public class PagerModeChangedEventArgs : EventArgs
	{
		#region - Public Properties -

		/// <summary>
		/// Has a public setter and the same instance goes to every handler, so one handler's change
		/// is seen by the handlers after it.
		/// </summary>
		public bool IsActive { get; set; }

		#endregion

		#region - Constructors -

		internal PagerModeChangedEventArgs(PeripheralMode mode)
		{
			IsActive = mode == PeripheralMode.Auto;
		}

        #endregion

        public override string ToString() => $"IsActive={IsActive}";
	}
}
