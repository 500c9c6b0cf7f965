/*
 * Selects the startup picture and text settings together with the picture scale, size and
 * supported capabilities, all by exact path.
 */
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.Mobile.Squad.BusinessLogic.Customization.FilterSets
{
    class StartupFilterSet : ConfigurationFilterSet
    {
        public StartupFilterSet() : base(Mode.FullMatch)
        {
            this.Add("/Configuration/Settings/MMI/Startup/Picture");
            this.Add("/Configuration/Settings/MMI/Startup/Text");

            // Capability paths stay in the set for writes too, because the Startup write filter is
            // this same class.
            this.Add("/Configuration/Capabilities/MMI/Startup/Picture/Scale/X");
            this.Add("/Configuration/Capabilities/MMI/Startup/Picture/Scale/Y");
            this.Add("/Configuration/Capabilities/MMI/Startup/Picture/Size/X");
            this.Add("/Configuration/Capabilities/MMI/Startup/Picture/Size/Y");
            this.Add("/Configuration/Capabilities/MMI/Startup/Picture/Supported");
        }
    }
}
