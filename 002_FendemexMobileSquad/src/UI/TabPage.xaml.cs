/*
 * Whenever this tabbed page appears or its selected tab changes, it tells the terminals and
 * customization view models whether their tab is the selected one. It also copies that tab's title
 * to itself. Each tab switch is logged and sent to telemetry.
 */
using System.Collections.Generic;
using Fendemex.Log.Slf4Net;
using Fendemex.Mobile.Squad.Core.Logs;
using Fendemex.Mobile.Squad.UI.Customization;
using Fendemex.Mobile.Squad.UI.Terminals;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI
{
	public partial class TabPage : TabbedPage
	{
		static readonly ILog log = LogManager.GetLogger(typeof(TabPage));

		public TabPage()
		{
			InitializeComponent();

			// Sets an empty back-button title for pages pushed from this one.
			NavigationPage.SetBackButtonTitle(this, "");
		}

		void UpdateCurrentPage()
		{
			// BindingContext may not be a TabPageViewModel yet, and then only the title is
			// updated.
			TabPageViewModel tabPageViewModel = BindingContext as TabPageViewModel;

			if (tabPageViewModel != null)
			{
				TerminalsViewModel terminalsViewModel = tabPageViewModel.TerminalsViewModel;

				if (terminalsViewModel != null)
				{
					terminalsViewModel.IsVisible = CurrentPage is TerminalsPage;
				}

				CustomizationViewModel customizationViewModel = tabPageViewModel.CustomizationViewModel;

				if (customizationViewModel != null)
				{
					customizationViewModel.IsVisible = CurrentPage is CustomizationPage;
				}
			}

			Title = CurrentPage?.Title;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			UpdateCurrentPage();
		}

		protected override void OnCurrentPageChanged()
		{
			base.OnCurrentPageChanged();

			UpdateCurrentPage();

			string msg = "Switched CurrentTab to " + CurrentPage?.GetType().FullName;
			log.Info(msg);
			Telemetry.Track(msg, (Dictionary<string, string>)null);
		}
	}
}
