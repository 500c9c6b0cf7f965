/*
 * Reads the directory of storage block definitions from the terminal. The path depends on the
 * CommandsNvmExtended capability flag. The legacy path asks for the block count and then fetches
 * one definition per index, logging and appending each. The extended path fetches every definition
 * with one command and replaces the list. A failing command ends the task with that result; on the
 * legacy path, definitions read before the failure stay in BlockList.
 */
using System.Collections.Generic;

using Fendemex.Log.Slf4Net;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Scheduling.Commands;



namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks {
  public class TaskStorageDirectory : Task {
    private List<StorageBlockDefinition> blockList;



    /// <summary>
    /// Returns the live list, not a copy. After an extended read, it is the list object returned by
    /// the command.
    /// </summary>
    public List<StorageBlockDefinition> BlockList {
      get { return blockList; }
    }



    public TaskStorageDirectory():
    base(Options.Capability | Options.Wakeup) {
      // Starts empty, so BlockList is never null even before or without a successful run.
      blockList = new List<StorageBlockDefinition>();
    }



    protected override Result ExecuteTask() {
      Result result = TaskSequence();

      if (result == Result.Success) {
        log.InfoFormat("Storage directory succeeded");
      } else {
        log.InfoFormat("Storage directory failed ({0})", result);
      }
      return result;
    }

    private Result TaskSequence() {
      if (!Capability.CommandsNvmExtended) {
        return DirectoryLegacy();
      } else {
        return DirectoryExtended();
      }
    }

    private Result DirectoryLegacy() {
      Result result;

      CommandStorageBlockNumber commandNumber = new CommandStorageBlockNumber();
      result = ExecuteCommand(commandNumber);
      if (result != Result.Success) {
        return result;
      }


      for (int i = 0; i < commandNumber.Count; i++) {
        // Progress is reported before each definition is fetched. With 3 blocks it reports 0/3,
        // 1/3 and 2/3.
        UpdateProgress(i, commandNumber.Count);

        // Blocks are addressed by their position 0..Count-1, cast to ushort.
        CommandStorageBlockDefinition commandDefinition = new CommandStorageBlockDefinition((ushort) i);
        result = ExecuteCommand(commandDefinition);
        if (result != Result.Success) {
          return result;
        }

        StorageBlockDefinition block = new StorageBlockDefinition(commandDefinition.Id, commandDefinition.Version, commandDefinition.Size, commandDefinition.Flags);
        log.Info(block.ToString());
        blockList.Add(block);
      }

      return Result.Success;
    }

    private Result DirectoryExtended() {
      CommandStorageExtendedBlockDefinition command = new CommandStorageExtendedBlockDefinition();
      Result result = ExecuteCommand(command);
      if (result != Result.Success) {
        return result;
      }

      // Replaces rather than appends to the list, so running the extended path twice does not
      // duplicate entries.
      blockList = command.Definitions;

      return Result.Success;
    }



    public override string ToString() {
      return "Read directory of the storage";
    }



    private readonly static ILog log = LogManager.GetLogger(typeof(TaskStorageDirectory));
  }
}
