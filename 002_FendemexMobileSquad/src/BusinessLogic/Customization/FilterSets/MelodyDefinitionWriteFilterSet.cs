/*
 * Restricts a melody definition write to the name, sequence and audio of each melody set,
 * excluding the tone mappings, audio names and capabilities that are read.
 */
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.Mobile.Squad.BusinessLogic.Customization.FilterSets
{
    class MelodyDefinitionWriteFilterSet : ConfigurationFilterSet
    {
        public MelodyDefinitionWriteFilterSet() : base(ConfigurationFilterSet.Mode.FullMatch)
        {
            this.Add($@"/Configuration/Settings/Melody/Set{@"\d+"}/Name");
            this.Add($@"/Configuration/Settings/Melody/Set{@"\d+"}/Sequence");
            this.Add($@"/Configuration/Settings/Melody/Set{@"\d+"}/Audio");
        }
    }
}
