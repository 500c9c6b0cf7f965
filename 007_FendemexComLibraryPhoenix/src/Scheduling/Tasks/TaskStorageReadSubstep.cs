/*
 * A progress substep that carries the per-block outcomes of a storage read. The legacy read
 * creates one per block with the block and its result. The extended read creates one with the
 * command result and adds a result for each block the command touched. BlockList hands out a copy,
 * so callers cannot change the stored results.
 */
using System.Collections.Generic;

using Fendemex.ComLibrary.Phoenix.Data;



namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks {
  public class TaskStorageReadSubstep : Substep {
    private readonly IList<BlockResult> blockList;



    public IList<BlockResult> BlockList {
      // A new list is built on each access, so changes by the caller do not reach the substep.
      get { return new List<BlockResult>(blockList); }
    }



    /// <summary>
    /// The same result is used both as the substep's overall result and for the single block.
    /// </summary>
    public TaskStorageReadSubstep(StorageBlock block, Result result):
    this(result) {
      AddBlockResult(block, result);
    }

    public TaskStorageReadSubstep(Result result):
    base(result) {
      blockList = new List<BlockResult>();
    }



    public void AddBlockResult(StorageBlock block, Result result) {
      blockList.Add(new BlockResult(block, result));
    }



    /// <summary>
    /// Pairs a block with its read outcome. The block may be null for a failed legacy read.
    /// </summary>
    public struct BlockResult {
      private readonly StorageBlock block;
      private readonly Result result;



      public StorageBlock Data {
        get { return block; }
      }

      public StorageBlockDefinition Definition {
        // Null-safe, because failed legacy reads are reported with a null block.
        get { return (block == null) ? null : block.Definition; }
      }

      public Result Result {
        get { return result; }
      }



      internal BlockResult(StorageBlock block, Result result) {
        this.block  = block;
        this.result = result;
      }
    }
  }
}
