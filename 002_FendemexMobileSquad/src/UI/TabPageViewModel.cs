/*
 * Creates and owns the view models behind the three tabs. Dispose disposes each one and nulls its
 * property, so later reads return null.
 */
using System;
using Fendemex.Mobile.Squad.UI.Customization;
using Fendemex.Mobile.Squad.UI.MySquad;
using Fendemex.Mobile.Squad.UI.Terminals;

namespace Fendemex.Mobile.Squad.UI
{
	internal class TabPageViewModel : IDisposable
	{
		public TabPageViewModel()
		{
			MySquadViewModel = new MySquadViewModel();
			TerminalsViewModel = new TerminalsViewModel();
			CustomizationViewModel = new CustomizationViewModel();
		}

		public MySquadViewModel MySquadViewModel { get; private set; }

		public TerminalsViewModel TerminalsViewModel { get; private set; }

		public CustomizationViewModel CustomizationViewModel { get; private set; }

		public void Dispose()
		{
			// The null-conditional calls make a repeated Dispose harmless, because the first call
			// has already nulled each property.
			MySquadViewModel?.Dispose();
			MySquadViewModel = null;

			TerminalsViewModel?.Dispose();
			TerminalsViewModel = null;

			CustomizationViewModel?.Dispose();
			CustomizationViewModel = null;
		}
	}
}
