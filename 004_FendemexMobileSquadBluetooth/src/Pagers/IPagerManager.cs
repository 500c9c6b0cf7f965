/*
 * Contract for scanning for pagers, announcing found ones, and holding one selected pager at a
 * time.
 */
using System;


namespace Fendemex.Mobile.Squad.Bluetooth.Pagers
{
	public interface IPagerManager
	{
		#region - Public Events -

		event EventHandler<PagerEventArgs> PagerDiscovered;

		event EventHandler<PagerEventArgs> SelectedPagerChanged;

        #endregion

        #region - Public Properties -

        /// <summary>
        /// Setting this raises SelectedPagerChanged, also when the value is null.
        /// </summary>
        IPager SelectedPager { get; set; }

		#endregion

		#region - Public Methods -

		void StartScan();

		void StopScan();

		#endregion
	}
}
