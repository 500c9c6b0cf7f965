/*
 * Uses partial rather than full matching on the BLE customization path, which each category's
 * permission path extends.
 */
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.Mobile.Squad.BusinessLogic.Customization.FilterSets
{
    internal class PermissionFilterSet : ConfigurationFilterSet
    {
        public PermissionFilterSet() : base(Mode.PartialMatch)
        {
            this.Add("/Configuration/Settings/BLE/Customization");

        }
    }
}
