/*
 * Selects by full match the name, sequence and audio of every melody set, the tone mapping
 * entries, the audio set names and the melody capabilities, for reading melody definitions.
 */
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.Mobile.Squad.BusinessLogic.Customization.FilterSets
{
    class MelodyDefinitionReadFilterSet : ConfigurationFilterSet
    {
        public MelodyDefinitionReadFilterSet() : base(Mode.FullMatch)
        {
            this.Add($@"/Configuration/Settings/Melody/Set{@"\d+"}/Name");
            this.Add($@"/Configuration/Settings/Melody/Set{@"\d+"}/Sequence");
            this.Add($@"/Configuration/Settings/Melody/Set{@"\d+"}/Audio");
            this.Add($@"/Configuration/Settings/Melody/Mapping/Tone{@"\d+"}");

            // Audio set names are read only: the definition write set leaves them out.
            this.Add($@"/Configuration/Audio/Set{@"\d+"}/Name");

            this.Add("/Configuration/Capabilities/Melody/Format");
            this.Add("/Configuration/Capabilities/Melody/Led/Supported");
        }
    }
}
