/*
 * A page shell plus a view model that shows one melody-assignment detail view model per configured
 * bundle. LoadFrom first makes sure the melody definition list view model in the shared collection
 * is loaded, then builds and loads a detail item for each bundle. SaveTo, AcceptChanges and
 * RejectChanges pass straight through to every item. Tapping an item opens a detail page bound to
 * that same item.
 */
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.Mobile.Squad.UI.Common;
using Fendemex.Mobile.Squad.UI.Controls;
using System;
using Fendemex.Mobile.Squad.BusinessLogic.Customization;
using Fendemex.Mobile.Squad.BusinessLogic.Customization.Permissions;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Splat;

namespace Fendemex.Mobile.Squad.UI.Customization
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TerminalMelodyAssignmentListPage : ContentPage
    {
        public TerminalMelodyAssignmentListPage()
        {
			InitializeComponent();
			NavigationPage.SetBackButtonTitle(this, "");
        }
    }

    class TerminalMelodyAssignmentListViewModel : TerminalViewModelBase
    {
		private readonly INavigationService navigationService;

        public TerminalMelodyAssignmentListViewModel(Permission permission)
            : base(permission, Locale.Instance.customization_melodyassignment)
		{
			Items = new ObservableCollection<TerminalMelodyAssignmentDetailViewModel>();
			navigationService = Locator.Current.GetService<INavigationService>();
		}

        public ObservableCollection<TerminalMelodyAssignmentDetailViewModel> Items { get; }

		public ICommand ItemTappedCommand
		{
			get
			{
				// Each read of this property builds a new command; the tapped item becomes the
				// page's BindingContext, so edits there act on the instance held in Items.
				return new Command<TerminalMelodyAssignmentDetailViewModel>(async item =>
				{
					await navigationService.PushAsync(new TerminalMelodyAssignmentDetailPage { BindingContext = item }, false);
				});
			}
		}

        /// <summary>
        /// With no configured bundles Items is empty, so CanSave is false.
        /// </summary>
        public override bool CanSave => Items.Any(x => x.CanSave);

		public override void LoadFrom(Configuration configuration, TerminalViewModelCollection viewModels)
        {
			// Clearing first makes a repeat load replace the items instead of appending
			// duplicates.
			Items.Clear();

			var melodyDefinitionsViewModel = viewModels.Get<TerminalMelodyDefinitionListViewModel>();
			// Loads the definitions list only if needed, before any detail item's LoadFrom runs
			// with the same collection.
			if (!melodyDefinitionsViewModel.IsLoaded)
			{
				melodyDefinitionsViewModel.LoadFrom(configuration, viewModels);
			}

			foreach (var bundle in configuration.GetConfiguredBundles())
			{
				var viewModel = new TerminalMelodyAssignmentDetailViewModel(Category, Access, bundle);
				viewModel.LoadFrom(configuration, viewModels);
				Items.Add(viewModel);
            }

			// Set only after every item has been added and loaded.
			IsLoaded = true;
		}

        public override void SaveTo(Configuration configuration, bool changesOnly = true)
        {
			foreach (var item in Items)
			{
				item.SaveTo(configuration, changesOnly);
			}
		}

        public override void AcceptChanges()
        {
			foreach (var item in Items)
			{
				item.AcceptChanges();
			}
		}

        public override void RejectChanges()
        {
			foreach (var item in Items)
			{
				item.RejectChanges();
			}
		}
    }
}
