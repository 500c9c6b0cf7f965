/*
 * Selects the message display settings, the custom line and the font size capability by exact
 * path, and serves both reading and writing of the display category.
 */
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.Mobile.Squad.BusinessLogic.Customization.FilterSets
{
    internal class DisplayFilterSet : ConfigurationFilterSet
    {
        public DisplayFilterSet() : base(Mode.FullMatch)
        {
            this.Add("/Configuration/Settings/MMI/CustomLine");

            this.Add("/Configuration/Settings/MMI/Message/Fontsize");
            this.Add("/Configuration/Settings/MMI/Message/WordWrap");
            this.Add("/Configuration/Settings/MMI/Message/SmoothScrolling");

            this.Add("/Configuration/Capabilities/MMI/Message/Fontsize/Supported");
        }
    }
}
