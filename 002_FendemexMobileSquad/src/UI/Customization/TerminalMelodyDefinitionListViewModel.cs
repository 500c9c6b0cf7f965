/*
 * Lists the melody sets found in the terminal configuration as detail view models and acts as
 * their parent for saving. LoadFrom creates and loads one TerminalMelodyDefinitionDetailViewModel
 * per set index, while SaveTo, AcceptChanges and RejectChanges pass straight through to each item.
 * Tapping an item pushes a detail page bound to that same instance, so edits made there are
 * reflected in this list's CanSave.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.Mobile.Squad.BusinessLogic.Customization.Permissions;
using Fendemex.Mobile.Squad.UI.Common;
using Xamarin.Forms;
using INavigationService = Fendemex.Mobile.Squad.UI.Common.INavigationService;
using Splat;

namespace Fendemex.Mobile.Squad.UI.Customization
{
    internal class TerminalMelodyDefinitionListViewModel : TerminalViewModelBase
    {
        #region Fields

        private readonly INavigationService navigationService;

        #endregion


        #region Constructor

        public TerminalMelodyDefinitionListViewModel(Permission permission)
            : base(permission, Locale.Instance.customization_melodydefinition)
        {
            Items = new ObservableCollection<TerminalMelodyDefinitionDetailViewModel>();
            // Resolved through Splat's service locator, so the service must be registered before
            // this view model is built.
            navigationService = Locator.Current.GetService<INavigationService>();
        }

        #endregion


        #region Items

        public ObservableCollection<TerminalMelodyDefinitionDetailViewModel> Items { get; }

        #endregion

        #region ItemTappedCommand

        /// <summary>
        /// The getter builds a new Command on each read; the tapped item becomes the detail page's
        /// BindingContext, and the page is pushed without animation.
        /// </summary>
        public ICommand ItemTappedCommand => new Command<TerminalMelodyDefinitionDetailViewModel>(async item => await navigationService.PushAsync(new TerminalMelodyDefinitionDetailPage { BindingContext = item }, false));

        #endregion


        #region TerminalViewModelBase

        public override bool CanSave => Items.Any(x => x.CanSave);

        public override void LoadFrom(Configuration configuration, TerminalViewModelCollection viewModels)
        {
            // Clearing first means a repeated load replaces the list instead of appending to it.
            // Indexes start at 0 and stop at the first set with no Sequence key, so sets after a
            // gap are not listed.
            Items.Clear();
            for (int index = 0; configuration.Exists("/Configuration/Settings/Melody/Set{0}/Sequence", index); index++)
            {
                // Each detail view model receives this list's category and access, plus its own
                // index, which selects its Set key.
                TerminalMelodyDefinitionDetailViewModel viewModelDetail = new TerminalMelodyDefinitionDetailViewModel(Category, Access, index);
                viewModelDetail.LoadFrom(configuration, viewModels);
                Items.Add(viewModelDetail);
            }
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

        #endregion
    }
}
