/*
 * Carries both stages of one change, already converted from library states. Pager raises it only
 * after it has cleaned up its services when leaving Ready.
 */
using System;
using Arendi.BleLibrary;
using Arendi.BleLibrary.Local;
using Arendi.BleLibrary.Extention;

namespace Fendemex.Mobile.Squad.Bluetooth.Pagers
{
	public class PagerStateChangedEventArgs : EventArgs
	{
		#region - Public Properties -

		public PagerState PreviousState { get; set; }

		public PagerState NewState { get; set; }

		#endregion

		#region - Constructors -

		/// <summary>
		/// The internal constructor limits creation to this assembly, while the public setters
		/// still let handlers overwrite the values later handlers see.
		/// </summary>
		internal PagerStateChangedEventArgs(PagerState previousState, PagerState newState)
		{
			PreviousState = previousState;
			NewState = newState;
		}

        #endregion

        public override string ToString() => $"PreviousState='{PreviousState}', NewState='{NewState}'";
	}
}
