/*
 * Maps each Category to what the customization tasks need for it: the path of its permission byte,
 * the filter sets that pick its settings for reading and for writing, and the capability selection
 * it adds. PermissionSet uses the path, TaskConfigurationRead the read set and selection, and
 * TaskConfigurationWrite the write set. All four methods cover the same five categories and throw
 * NotSupportedException for any other value, so a new Category member needs a case in each switch.
 */
using Fendemex.ComLibrary.Phoenix.Scheduling.Tasks;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.Mobile.Squad.BusinessLogic.Customization.FilterSets;
using System;

namespace Fendemex.Mobile.Squad.BusinessLogic.Customization.Permissions
{
    static class CategoryExtensions
    {
        /// <summary>
        /// Each path begins with the BLE customization path that PermissionFilterSet adds, so the
        /// permission read includes these entries.
        /// </summary>
        public static string GetConfigurationPath(this Category category)
        {
            switch (category)
            {
                case Category.Startup:
                    return ("/Configuration/Settings/BLE/Customization/Startup");
                case Category.Display:
                    return ("/Configuration/Settings/BLE/Customization/Display");
                case Category.Operation:
                    return ("/Configuration/Settings/BLE/Customization/Operation");
                case Category.MelodyAssignment:
                    return ("/Configuration/Settings/BLE/Customization/Melody/Assignment");
                case Category.MelodyDefinition:
                    return ("/Configuration/Settings/BLE/Customization/Melody/Definition");
                default:
                    throw new NotSupportedException($"Unknown category '{category}'");
            }
        }
   
        /// <summary>
        /// Returns a new instance on every call, which callers merge into their own set with
        /// AddRange. Startup, Display and Operation use one class for read and write; both melody
        /// categories read more paths than they write.
        /// </summary>
        public static ConfigurationFilterSet GetReadFilterSet(this Category category)
        {
            switch(category)
            {
                case Category.Startup:
                    return new StartupFilterSet();
                case Category.Display:
                    return new DisplayFilterSet();
                case Category.Operation:
                    return new OperationFilterSet();
                case Category.MelodyAssignment:
                    return new MelodyAssignmentReadFilterSet();
                case Category.MelodyDefinition:
                    return new MelodyDefinitionReadFilterSet();
                default:
                    throw new NotSupportedException($"Unknown category '{category}'");
            }
        }

        /// <summary>
        /// Melody categories get narrower sets than for reading: an assignment writes only bundle
        /// melodies, a definition only melody set name, sequence and audio.
        /// </summary>
        public static ConfigurationFilterSet GetWriteFilterSet(this Category category)
        {
            switch (category)
            {
                case Category.Startup:
                    return new StartupFilterSet();
                case Category.Display:
                    return new DisplayFilterSet();
                case Category.Operation:
                    return new OperationFilterSet();
                case Category.MelodyAssignment:
                    return new MelodyAssignmentWriteFilterSet();
                case Category.MelodyDefinition:
                    return new MelodyDefinitionWriteFilterSet();
                default:
                    throw new NotSupportedException($"Unknown category '{category}'");
            }
        }

        /// <summary>
        /// Operation contributes None, and both melody categories map to the Block selection,
        /// just as the code returns.
        /// </summary>
        public static TaskCapabilityInfo.Selection GetCapabilitySelection(this Category category)
        {
            // TaskConfigurationRead combines the results of all requested categories with OR, so
            // Startup plus Display gives Block | Font, while Operation alone leaves None.
            switch (category)
            {
                case Category.Startup:
                    return TaskCapabilityInfo.Selection.Block;
                case Category.Display:
                    return TaskCapabilityInfo.Selection.Font;
                case Category.Operation:
                    return TaskCapabilityInfo.Selection.None;
                case Category.MelodyAssignment:
                    return TaskCapabilityInfo.Selection.Block;
                case Category.MelodyDefinition:
                    return TaskCapabilityInfo.Selection.Block;
                default:
                    throw new NotSupportedException($"Unknown category '{category}'");
            }
        }
    }
}
