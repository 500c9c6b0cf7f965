/*
 * Reads the settings of the requested customization categories from the device into Configuration.
 * A read filter from the configured-bundles filter and each category's read set, plus, when melody
 * assignment is requested, an exclusion set of unconfigured bundle names taken from the bundle
 * list command, narrows a copy of the block directory. Capabilities and then stored values are
 * read for the remaining blocks and merged, and the result is trimmed by the same two filters. A
 * non-Success step result is returned at once, leaving Configuration partly filled.
 */
using Fendemex.ComLibrary.Phoenix;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Scheduling.Commands;
using Fendemex.ComLibrary.Phoenix.Scheduling.Tasks;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Transformation;
using Fendemex.Mobile.Squad.BusinessLogic.Customization.Commands;
using Fendemex.Mobile.Squad.BusinessLogic.Customization.FilterSets;
using Fendemex.Mobile.Squad.BusinessLogic.Customization.Permissions;
using Fendemex.Mobile.Squad.Core.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace Fendemex.Mobile.Squad.BusinessLogic.Customization
{
    public class TaskConfigurationRead : Task
    {
        private readonly IList<Category> categories;
        private readonly List<StorageBlockDefinition> directory;

        /// <summary>
        /// A new instance on each ExecuteTask call, complete only when that call returns Success.
        /// </summary>
        public Configuration Configuration { get; private set; }

        public TaskConfigurationRead(List<StorageBlockDefinition> directory, IList<Category> categories)
        {
            this.directory = directory;

            this.categories = categories;
        }

        protected override Result ExecuteTask()
        {
            this.Configuration = new Configuration();

            ConfigurationFilterSet read = this.Configuration.CreateConfiguredBundlesFilterSet();

            foreach(Category category in this.categories)
            {
                read.AddRange(category.GetReadFilterSet());
            }

            // Full matching: while empty, this set matches no path, so it excludes nothing.
            ConfigurationFilterSet unconfiguredBundleNames = new ConfigurationFilterSet(ConfigurationFilterSet.Mode.FullMatch);

            // The bundle list command is sent only for melody assignment, the one category whose
            // read set includes bundle names.
            if (this.categories.Contains(Category.MelodyAssignment))
            {
                CommandBundleList commandBundleList = new CommandBundleList();

                Result result = this.ExecuteCommand(commandBundleList);

                if (result != Result.Success)
                {
                    return result;
                }

                // A false flag at index i marks bundle i unconfigured; for flags true, false, true
                // only the Set1 name path is added to the exclusion set.
                for (int i = 0; i < commandBundleList.BundleList.Length; i++)
                {
                    if (!commandBundleList.BundleList[i])
                    {
                        unconfiguredBundleNames.Add(string.Format("/Configuration/Settings/Bundle/Set{0}/Name", i));
                    }
                }

                this.Configuration.SetConfiguredBundles(commandBundleList.BundleList);
            }

            // Filtering works on this copy, so the directory field is not shrunk by the calls
            // below.
            List<StorageBlockDefinition> selected = new List<StorageBlockDefinition>(this.directory);

            // RemoveUnmatched is applied before RemoveMatched, so an unconfigured bundle is dropped
            // even when the read filter matches it.
            BlockManager.Instance.Filter(selected, read, ConfigurationFilterAction.RemoveUnmatched);
            BlockManager.Instance.Filter(selected, unconfiguredBundleNames, ConfigurationFilterAction.RemoveMatched);
            BlockManager.Instance.Filter(selected, true, false);

            // Starts from None and ORs in each category's selection; Startup and Display give
            // Block | Font, and an empty category list yields None.
            TaskCapabilityInfo.Selection selection = this.categories.Aggregate(TaskCapabilityInfo.Selection.None, (TaskCapabilityInfo.Selection x, Category y) =>
            {
                return x | y.GetCapabilitySelection();
            });

            TaskCapabilityInfo taskCapabilityInfo = new TaskCapabilityInfo(selected, selection);

            // Capabilities are read for the selected blocks first, and a failure ends the task
            // before any storage read.
            Result taskResult = taskCapabilityInfo.Execute(this, this.protocolHandler, null);

            if (taskResult != Result.Success)
            {
                return taskResult;
            }

            this.Configuration.Add(taskCapabilityInfo.Configuration, true);

            // Nothing is set as finalize action so the storage read only collects values into its
            // Configuration.
            TaskStorageRead taskStorageRead = new TaskStorageRead(selected)
            {
                FinalizeAction = TaskStorageReadFinalizeActions.Nothing
            };

            taskResult = taskStorageRead.Execute(this, this.protocolHandler, null);

            if (taskResult != Result.Success)
            {
                return taskResult;
            }

            this.Configuration.Add(taskStorageRead.Configuration, true);

            // The final trim repeats both filters on the merged values, removing entries outside
            // the requested categories and unconfigured bundle names even if the selected blocks
            // carried them.
            this.Configuration.Filter(read, ConfigurationFilterAction.RemoveUnmatched);
            this.Configuration.Filter(unconfiguredBundleNames, ConfigurationFilterAction.RemoveMatched);

            return Result.Success;
        }

        public override string ToString()
        {
             return $"Reading settings for '{categories.ToCustomString(x => x, ", ")}'";
        }
    }
}
