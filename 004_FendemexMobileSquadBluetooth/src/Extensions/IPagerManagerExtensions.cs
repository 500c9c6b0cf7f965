/*
 * Helpers that connect or disconnect through the manager's SelectedPager. Connecting first makes
 * the target the selection, which runs the manager's setter with its list updates and events, and
 * then calls Establish on it.
 */
using Arendi.BleLibrary;
using Fendemex.Mobile.Squad.Bluetooth.Pagers;


namespace Fendemex.Mobile.Squad.Bluetooth.Extensions
{
	public static class IPagerManagerExtensions
	{
		#region - Public Methods -

		/// <summary>
		/// A selection whose Uuid equals the given one is reused and the name is ignored; otherwise
		/// a new Pager replaces it. Establish runs even when the pager is already active, and
		/// ModeChanged is raised again.
		/// </summary>
		public static IPager ConnectToPager(this IPagerManager manager, Uuid uuid, string name)
		{
			if (manager == null)
			{
                throw new System.ArgumentNullException(nameof(manager));
			}

			if (uuid == null)
			{
                throw new System.ArgumentNullException(nameof(uuid));
			}

			if (!object.Equals(manager.SelectedPager?.Uuid, uuid))
			{
				var pager = new Pager(uuid, name);
				manager.SelectedPager = pager;
			}

			manager.SelectedPager?.Establish();
			return manager.SelectedPager;
		}

		/// <summary>
		/// Changes the selection only when it is a different pager, then calls Establish on it.
		/// </summary>
		public static void ConnectToPager(this IPagerManager manager, IPager pager)
		{
			if (manager == null)
			{
                throw new System.ArgumentNullException(nameof(manager));
			}

			if (pager == null)
			{
                throw new System.ArgumentNullException(nameof(pager));
			}

			if (!object.Equals(manager.SelectedPager, pager))
			{
				manager.SelectedPager = pager;
			}

			manager.SelectedPager?.Establish();
		}

		/// <summary>
		/// Only calls Disconnect on the selection; the pager stays selected and stays in the
		/// manager's list.
		/// </summary>
		public static void DisconnectFromPager(this IPagerManager manager)
		{
            if (manager == null)
            {
                throw new System.ArgumentNullException(nameof(manager));
			}

			manager.SelectedPager?.Disconnect();
		}

        #endregion
    }
}
