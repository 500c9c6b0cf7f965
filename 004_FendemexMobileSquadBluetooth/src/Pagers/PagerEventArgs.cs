using System;
using Splat;
using Arendi.BleLibrary.Extention;

namespace Fendemex.Mobile.Squad.Bluetooth.Pagers
{
	/// <summary>
	/// Event data naming one pager; it holds null when the selection is cleared.
	/// </summary>
	public class PagerEventArgs : EventArgs
	{
		#region - Public Properties -

		public IPager Pager { get; }

		#endregion

		#region - Constructors -

		public PagerEventArgs(IPager pager)
		{
			Pager = pager;
		}

		#endregion

		public override string ToString() => $"Pager='{Pager}'";
	}
}
