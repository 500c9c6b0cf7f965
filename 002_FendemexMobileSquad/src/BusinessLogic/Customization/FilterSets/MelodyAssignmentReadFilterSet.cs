/*
 * Adds each bundle set's melody and name to the melody definition read paths, with \d+ standing
 * for the set number.
 */
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.Mobile.Squad.BusinessLogic.Customization.FilterSets
{
    class MelodyAssignmentReadFilterSet : MelodyDefinitionReadFilterSet
    {
        public MelodyAssignmentReadFilterSet() : base()
        {
            this.Add($@"/Configuration/Settings/Bundle/Set{@"\d+"}/Melody");
            this.Add($@"/Configuration/Settings/Bundle/Set{@"\d+"}/Name");
        }
    }
}
