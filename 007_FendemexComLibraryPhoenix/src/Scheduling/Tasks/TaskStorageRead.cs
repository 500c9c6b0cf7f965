/*
 * Reads the contents of storage blocks, decodes them into a new configuration and, by default,
 * adds the serial number. Each run creates a fresh configuration and destination list. The legacy
 * path reads each block in commands of at most 16 bytes. The extended path packs chunks of one or
 * more blocks into commands sized by the payload capabilities, and NextReadCommand carries the
 * block index, current block and offset between calls. Per-block errors drop that block and
 * continue, while other command failures abort the read. Progress is reported with
 * TaskStorageReadSubstep.
 */
using System;
using System.Collections.Generic;

using Fendemex.Log.Slf4Net;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Scheduling.Commands;



namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks {
  public class TaskStorageRead : Task {
    private readonly List<StorageBlockDefinition> sourceList;
    /// <summary>
    /// Filled during a run with the blocks that read successfully; it is the input to
    /// configuration.Decode.
    /// </summary>
    private          List<StorageBlock>           destinationList;

    private          Settings.Configuration       configuration;
    private          TaskStorageReadFinalizeActions finalizeAction;



    internal List<StorageBlock> BlockList {
      get { return destinationList; }
    }

    public Settings.Configuration Configuration {
      get { return configuration; }
    }

    public TaskStorageReadFinalizeActions FinalizeAction {
      get { return finalizeAction; }
      set { finalizeAction = value; }
    }



    /// <summary>
    /// The single-block constructor does no null check on source.
    /// </summary>
    public TaskStorageRead(StorageBlockDefinition source):
    base(Options.Wakeup | Options.LockVerify) {
      sourceList     = new List<StorageBlockDefinition> { source };
      finalizeAction = TaskStorageReadFinalizeActions.Serialnumber;
    }

    public TaskStorageRead(List<StorageBlockDefinition> sourceList):
    base(Options.Wakeup | Options.LockVerify) {
      if (sourceList == null) {
        throw new ArgumentNullException("sourceList");
      }
      if (sourceList.Count == 0) {
        throw new ArgumentException("List with block definitions must contain at least one entry.", "sourceList");
      }

      // Copies the caller's list, so later changes to it do not affect this task.
      this.sourceList     = new List<StorageBlockDefinition>(sourceList);
      this.finalizeAction = TaskStorageReadFinalizeActions.Serialnumber;
    }


    protected override Result ExecuteTask() {
      Result result = TaskSequence();

      if (result == Result.Success) {
        log.InfoFormat("Storage read succeeded");
      } else {
        log.InfoFormat("Storage read failed ({0})", result);
      }

      return result;
    }



    private Result TaskSequence() {
      configuration = new Settings.Configuration();

      // Only chooses singular or plural wording for the log line.
      if (sourceList.Count >= 2) {
        log.InfoFormat("Reading Content of {0} Block's", sourceList.Count);
      } else {
        log.InfoFormat("Reading Content of {0} Block", sourceList.Count);
      }

      destinationList = new List<StorageBlock>();

      // The extended path needs the payload lengths from Capability, which the legacy path does
      // not use.
      Result result = Capability.CommandsNvmExtended ? ReadExtended() : ReadLegacy();


      if (result == Result.Success) {
        log.Info("Reading content done!");
        // Decoding happens only after a fully successful read phase. Blocks dropped for data
        // errors are simply absent from the decoded configuration.
        configuration.Decode(destinationList);

        if ((finalizeAction & TaskStorageReadFinalizeActions.Serialnumber) != 0) {
          TaskSerialnumberRead taskSerial = new TaskSerialnumberRead();
          // No observer is passed. A failed serial read replaces the success result, so the whole
          // task reports failure even though the configuration was decoded.
          result = taskSerial.Execute(this, protocolHandler, null);
          if (result == Result.Success) {
            configuration.SetString("/Configuration/System/Serialnumber", taskSerial.Serialnumber);
          }
        }
      }

      return result;
    }

    public override string ToString() {
      return "Read data of the storage";
    }



    private Result ReadLegacy() {
      for (int j = 0; j < sourceList.Count; j++) {
        bool      error    = false;
        int       offset   = 0;
        StorageBlock readData = new StorageBlock(sourceList[j]);

        Result    result   = Result.Success;
        while (!error && offset < readData.Definition.Size) {
          // Example: a 40-byte block is read at offsets 0, 16 and 32 with sizes 16, 16 and 8.
          int packetSize = Math.Min(readData.Definition.Size - offset, 16);
          CommandStorageRead command = new CommandStorageRead(readData.Definition.Id, offset, readData.Data, offset, packetSize);

          Result commandResult = ExecuteCommand(command);
          if (commandResult == Result.Success) {
            offset += packetSize;
          } else if (commandResult == Result.DataNotFound || commandResult == Result.DataInvalid || commandResult == Result.AccessDenied) {
            result = commandResult;
            error  = true;
          } else {
            // Any other result aborts the whole read and skips the progress report for this block.
            return commandResult;
          }
        }

        if (result == Result.Success) {
          log.InfoFormat("Read Block {0:X4} {1,5} Bytes", sourceList[j].Id, sourceList[j].Size);
        } else {
          log.InfoFormat("Read Block {0:X4} ({1})", sourceList[j].Id, result);
        }

        if (result == Result.Success) {
          destinationList.Add(readData);
        } else {
          // A failed block is reported with null data, so the substep's Definition for it is null.
          readData = null;
        }

        UpdateProgress(j, sourceList.Count, new TaskStorageReadSubstep(readData, result));
      }
      // Success is returned even if some blocks failed with per-block errors; those failures
      // appear only in the substeps.
      return Result.Success;
    }

    private Result ReadExtended() {
      CommandStorageExtendedRead command;
      StorageBlock               commandLastBlock = null;
      int                        commandIndex     = 0;
      int                        commandOffset    = 0;

      // NextReadCommand returns null once every definition has been fully requested.
      while((command = NextReadCommand(ref commandIndex, ref commandLastBlock, ref commandOffset)) != null) {
        bool eventBlockFailed = false;

        Result result = ExecuteCommand(command);
        if (result != Result.Success) {
          // A failure of the command as a whole aborts the read, unlike per-block failures.
          return result;
        }

        TaskStorageReadSubstep substep = new TaskStorageReadSubstep(result);
        foreach (CommandStorageExtended.DataResult dataResult in command.GetData()) {
          if (dataResult.Result != Result.Success) {
            // The block was added to destinationList when NextReadCommand began it, so a failed
            // block must be taken out here.
            destinationList.Remove(dataResult.Block);
            if (dataResult.Block == commandLastBlock) {
              eventBlockFailed = true;
            }
          }
          substep.AddBlockResult(dataResult.Block, dataResult.Result);
        }
        
        UpdateProgress(commandIndex, sourceList.Count, substep);
        // The index only advances inside NextReadCommand when a block is fully requested. If the
        // block the command stopped in has failed, the index is moved past it so its remaining
        // chunks are not requested.
        commandIndex += eventBlockFailed ? 1 : 0;
      }

      return Result.Success;
    }

    /// <summary>
    /// The ref parameters hold the read position between calls: index into sourceList, the block
    /// being filled, and the byte offset within it.
    /// </summary>
    private CommandStorageExtendedRead NextReadCommand(ref int blockIndex, ref StorageBlock block, ref int offset) {
      CommandStorageExtendedRead command = null;

      while (blockIndex < sourceList.Count) {
        StorageBlockDefinition definition = sourceList[blockIndex];
        // A new StorageBlock is started when there is none yet or the definition at the index
        // differs from the current block's definition.
        if (block == null || !definition.Equals(block.Definition)) {
          offset = 0;
          block  = new StorageBlock(definition);
          destinationList.Add(block);
        }
        

        if (command == null) {
          command = new CommandStorageExtendedRead(Capability.PayloadRequest, Capability.PayloadResponse);
        }

        // AddDataChunk returns the number of bytes it fitted into the command. Example: a 300-byte
        // block with room for 200 moves the offset to 200, and the next call continues at 200 in a
        // new command.
        offset += command.AddDataChunk(CommandStorageExtended.DataType.Read, block, offset, definition.Size - offset);
        // A block that did not fit completely ends this command, without advancing the index.
        if (offset != definition.Size) {
          break;
        }

        blockIndex++;
      }

      // Null when blockIndex was already at or past the end on entry.
      return command;
    }



    private readonly static ILog log = LogManager.GetLogger(typeof(TaskStorageRead));
  }
}
