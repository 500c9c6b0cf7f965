/*
 * Collects per-block write results for one progress step. The overall Result is the base result
 * unless that is Success, in which case it is the first non-Success block result added, or Success
 * if none failed.
 */
using System.Collections.Generic;
using Fendemex.ComLibrary.Phoenix.Data;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks
{
	public class TaskStorageWriteSubstep : Substep
	{
		public struct BlockResult
		{
			private readonly StorageBlock block;
			private readonly Result result;

			public StorageBlock Data
			{
				get
				{
					return block;
				}
			}

			public StorageBlockDefinition Definition
			{
				get
				{
					// Null when the struct was built with a null block or is a default value.
					return block == null ? null : block.Definition;
				}
			}

			public Result Result
			{
				get
				{
					return result;
				}
			}

			internal BlockResult(StorageBlock block, Result result)
			{
				this.block = block;
				this.result = result;
			}
		}

		private readonly IList<BlockResult> blockList;
		private Result blockResult;

		public override Result Result
		{
			get
			{
				return base.Result == Result.Success ? blockResult : base.Result;
			}
		}

		public IList<BlockResult> BlockList
		{
			get
			{
				// Returns a copy, so callers cannot change the recorded results.
				return new List<BlockResult>(blockList);
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TaskStorageWriteSubstep"/> class.
		/// </summary>
		public TaskStorageWriteSubstep(StorageBlock block, Result result) : this(result)
		{
			AddBlockResult(block, result);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TaskStorageWriteSubstep"/> class.
		/// </summary>
		public TaskStorageWriteSubstep(Result result) : base(result)
		{
			blockList = new List<BlockResult>();
			blockResult = Result.Success;
		}

		/// <summary>
		/// Only the first failure is kept. Example: adding Success, then AccessDenied, then Error
		/// leaves blockResult at AccessDenied.
		/// </summary>
		public void AddBlockResult(StorageBlock block, Result result)
		{
			blockList.Add(new BlockResult(block, result));
			if (this.blockResult == Result.Success && result != Result.Success)
			{
				blockResult = result;
			}
		}
	}
}
