/*
 * Writes the given configuration to the device for the requested categories only. The combined
 * write filter narrows a copy of the block directory and a new Configuration built from the given
 * one, and TaskStorageWrite sends what remains to the selected blocks.
 */
using Fendemex.ComLibrary.Phoenix;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Scheduling.Tasks;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Transformation;
using Fendemex.Mobile.Squad.BusinessLogic.Customization.Permissions;
using Fendemex.Mobile.Squad.Core.Extensions;
using System.Collections.Generic;

namespace  Fendemex.Mobile.Squad.BusinessLogic.Customization
{
    public class TaskConfigurationWrite : Task
    {
        private readonly Configuration configuration;
        private readonly IList<Category> categories;
        private readonly List<StorageBlockDefinition> directory;
        public TaskConfigurationWrite(List<StorageBlockDefinition> directory, Configuration configuration, IList<Category> categories)
        {
            this.categories = categories;
            this.configuration = configuration;
            this.directory = directory;
        }

        protected override Result ExecuteTask()
        {
            // Unlike the read task, this filter starts empty rather than from the
            // configured-bundles filter, and uses the default constructor mode.
            ConfigurationFilterSet write = new ConfigurationFilterSet();

            foreach(var category in this.categories)
            {
                write.AddRange(category.GetWriteFilterSet());
            }

            List<StorageBlockDefinition> selected = new List<StorageBlockDefinition>(this.directory);

            BlockManager.Instance.Filter(selected, write, ConfigurationFilterAction.RemoveUnmatched);
            // The boolean arguments are the reverse of the true, false passed in
            // TaskConfigurationRead.
            BlockManager.Instance.Filter(selected, false, true);

            Configuration configuration = new Configuration(this.configuration);

            // The filter is applied to the new Configuration, not to the field passed in.
            configuration.Filter(write, ConfigurationFilterAction.RemoveUnmatched);

            TaskStorageWrite taskStorageWrite = new TaskStorageWrite(configuration, selected);

            // The storage write's result is returned unchanged, so any failure reaches the caller
            // as its Result.
            return taskStorageWrite.Execute(this, this.protocolHandler, null);
        }

        public override string ToString()
        {
            return $"Writing settings for '{this.categories.ToCustomString(x => x, ", ")}'"; 
        }
    }
}
