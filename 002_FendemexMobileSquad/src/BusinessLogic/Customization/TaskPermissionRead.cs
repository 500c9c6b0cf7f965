/*
 * Reads the customization permission entries from the device: the block directory is reduced to
 * blocks matching the BLE customization path, those blocks are read, and the values are copied
 * into a new Configuration, defaulted and trimmed to the same path. PermissionSet can then turn
 * this Configuration into per-category access.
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
using System.Collections.Generic;

namespace Fendemex.Mobile.Squad.BusinessLogic.Customization
{
    public class TaskPermissionRead : Task
    {
        private readonly List<StorageBlockDefinition> directory;

        public Configuration Configuration { get; private set; }

        public TaskPermissionRead(List<StorageBlockDefinition> directory) 
        {
            this.directory = directory;
        }

        protected override Result ExecuteTask()
        {
            PermissionFilterSet permissionFilterSet = new PermissionFilterSet();

            List<StorageBlockDefinition> selected = new List<StorageBlockDefinition>(this.directory);

            BlockManager.Instance.Filter(selected, permissionFilterSet, ConfigurationFilterAction.RemoveUnmatched);

            TaskStorageRead taskStorageRead = new TaskStorageRead(selected)
            {
                FinalizeAction = TaskStorageReadFinalizeActions.Nothing
            };

            Result taskResult = taskStorageRead.Execute(this, this.protocolHandler, null);

            // Configuration stays unset when the storage read fails, and the failing Result is
            // returned as is.
            if (taskResult == Result.Success)
            {
                this.Configuration = new Configuration(taskStorageRead.Configuration);

                // Defaulting against the selected blocks comes before trimming, so the filter also
                // applies to any entries Default adds.
                this.Configuration.Default(selected, false);
                this.Configuration.Filter(permissionFilterSet, ConfigurationFilterAction.RemoveUnmatched);
            }

            return taskResult;
        }

        public override string ToString()
        {
            return $"Reading customization permissions";
        }
    }
}
