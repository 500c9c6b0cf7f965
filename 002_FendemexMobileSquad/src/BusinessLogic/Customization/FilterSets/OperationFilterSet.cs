/*
 * Picks the click, beep and vibration feedback settings and the keylock mode by exact path, and is
 * used for both reading and writing the operation category.
 */
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.Mobile.Squad.BusinessLogic.Customization.FilterSets
{
    class OperationFilterSet : ConfigurationFilterSet
    {
        public OperationFilterSet() : base(ConfigurationFilterSet.Mode.FullMatch)
        {
            this.Add("/Configuration/Settings/MMI/Feedback/Click");
            this.Add("/Configuration/Settings/MMI/Feedback/Beep");
            this.Add("/Configuration/Settings/MMI/Feedback/Vibration");

            this.Add("/Configuration/Settings/MMI/Keylock/Mode");
        }
    }
}
