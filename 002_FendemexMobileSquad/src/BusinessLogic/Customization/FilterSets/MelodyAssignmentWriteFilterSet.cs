/*
 * Limits a melody assignment write to each bundle set's melody entry, leaving out the bundle names
 * and melody paths that the read set includes.
 */
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.Mobile.Squad.BusinessLogic.Customization.FilterSets
{
    class MelodyAssignmentWriteFilterSet : ConfigurationFilterSet
    {
        public MelodyAssignmentWriteFilterSet() : base(ConfigurationFilterSet.Mode.FullMatch)
        {
            this.Add($@"/Configuration/Settings/Bundle/Set{@"\d+"}/Melody");
        }
    }
}
