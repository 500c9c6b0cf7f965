/*
 * Edits which melody one numbered bundle uses. LoadFrom reads the bundle's name and melody byte
 * from paths built from Index. It resolves that byte against the items of the melody definition
 * list view model taken from the shared collection. SaveTo writes the chosen definition's Index
 * back, and AcceptChanges or RejectChanges commit or reset that single tracked value.
 */
using Fendemex.Mobile.Squad.BusinessLogic.Customization.Permissions;
using Fendemex.Mobile.Squad.UI.Common;
using Fendemex.ComLibrary.Phoenix.Settings;
using System.Collections.Generic;
using System.Linq;

namespace Fendemex.Mobile.Squad.UI.Customization
{
    internal class TerminalMelodyAssignmentDetailViewModel : TerminalViewModelBase
    {
        private IList<TerminalMelodyDefinitionDetailViewModel> _SupportedMelodies;

        public TerminalMelodyAssignmentDetailViewModel(Category category, AccessType access, int bundleIndex)
            : base(category, access, $"<< {bundleIndex + 1} >>")
        {
            this.Index = bundleIndex;
            this.SelectedMelody = this.CreateTrackableValue<TerminalMelodyDefinitionDetailViewModel>();
        }

        public int Index { get; }

        public IList<TerminalMelodyDefinitionDetailViewModel> SupportedMelodies
        {
            get { return this._SupportedMelodies; }
            private set
            {
                if (object.Equals(this._SupportedMelodies, value)) return;
                this._SupportedMelodies = value;
                this.OnPropertyChanged();
            }
        }
        public TrackableValue<TerminalMelodyDefinitionDetailViewModel> SelectedMelody { get; }

        public override bool CanSave
        {
            get
            {
                return
                    this.SelectedMelody.HasChanges;
            }
        }

        public override void LoadFrom(Configuration configuration, TerminalViewModelCollection viewModels)
        {
            // Set before any read, so it is already true even if a later configuration call
            // throws.
            this.IsLoaded = true;

            string bundleName;
            // A non-null result means no name was read, and the same "<< n >>" title is used
            // instead.
            if (configuration.GetString($"/Configuration/Settings/Bundle/Set{this.Index}/Name", out bundleName) != null)
                bundleName = $"<< {this.Index + 1} >>";

            this.DisplayName = bundleName;

            byte selectedMelodyByte;
            this.SelectedMelody.HasValue = configuration.GetByte($"/Configuration/Settings/Bundle/Set{this.Index}/Melody", out selectedMelodyByte) == null;
            if (this.SelectedMelody.HasValue)
            {
                // Needs a TerminalMelodyDefinitionListViewModel in the collection. Its definitions
                // are matched by Index, and the selection is null when none carries the stored
                // byte.
                this.SupportedMelodies = viewModels.Get<TerminalMelodyDefinitionListViewModel>().Items;
                this.SelectedMelody.Initialize(this.SupportedMelodies.SingleOrDefault(x => x.Index == selectedMelodyByte));
            }
        }

        public override void SaveTo(Configuration configuration, bool changesOnly = true)
        {
            if (this.ShouldSave(this.SelectedMelody, changesOnly))
                configuration.SetInt($"/Configuration/Settings/Bundle/Set{this.Index}/Melody", this.SelectedMelody.Value.Index);
        }

        public override void AcceptChanges()
        {
            this.SelectedMelody.Commit();
        }

        public override void RejectChanges()
        {
            this.SelectedMelody.Reset();
        }
    }
}
