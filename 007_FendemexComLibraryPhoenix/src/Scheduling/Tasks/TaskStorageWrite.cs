/*
 * Writes storage blocks to a device as one task. The blocks come either prebuilt through the
 * internal constructor or from encoding a Configuration against a directory of block definitions.
 * In the encoding case, hardware-bound entries are dropped unless the device's serial number
 * matches the configuration's. Blocks carrying the library version, application values and write
 * time are put at the front of the list. The list is then written either in batched extended
 * commands or one block at a time, chosen by Capability.CommandsNvmExtended. Both paths first read
 * from the device for blocks whose data is only partly selected, then send only the selected
 * ranges, and a configured reset may follow a successful write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Scheduling.Commands;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Transformation;
using Fendemex.Log.Slf4Net;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks
{
	/// <summary>
	/// This task represents a write of one or more fixed block to the storage
	/// </summary>
	public class TaskStorageWrite : Task
	{
		#region members

		private readonly static ILog log = LogManager.GetLogger();
		/// <summary>
		/// Blocks in write order. It stays null until TaskSequence encodes the configuration, and
		/// it is changed in place when debug blocks are added and bytes are merged.
		/// </summary>
		private List<StorageBlock> blockList;
		private readonly Configuration configuration;
		private readonly List<StorageBlockDefinition> directory;
		private TaskStorageWriteFinalizeActions finalizeAction;
		private bool writeDebugData;
		/// <summary>
		/// Definitions of the blocks GetDebugData produced; IsDebugData uses them to keep those
		/// blocks out of progress reports.
		/// </summary>
		private StorageBlockDefinition[]debugDataDefinition;

		#endregion members

		public TaskStorageWriteFinalizeActions FinalizeAction
		{
			get
			{
				return finalizeAction;
			}
			set
			{
				finalizeAction = value;
			}
		}

		/// <summary>
		/// Gets or sets the hardware bound filtering flag.
		/// </summary>
		/// <value><c>true</c> to perform hardware bound filtering; otherwise, <c>false</c>.</value>
		public bool FilterHardwarebound
		{
			get;
			set;
		}

		#region constructors and destructors

		/// <summary>
		/// The list is used as given, not copied: TaskSequence skips encoding and filtering but
		/// still inserts and removes entries in it.
		/// </summary>
		internal TaskStorageWrite(List<StorageBlock> blockList) : base(Options.Wakeup | Options.LockVerify)
		{
			finalizeAction = TaskStorageWriteFinalizeActions.Nothing;
			writeDebugData = true;
			FilterHardwarebound = true;
			this.blockList = blockList;
			configuration = null;
			directory = null;
		}

		/// <summary>
		///	Initializes a new instance of the <see cref="TaskStorageWrite"/> class.
		/// </summary>
		/// <param name="configuration">The configuration that needs to be written.</param>
		/// <param name="definition">One directory definition describing a block that needs to be written.</param>
		public TaskStorageWrite(Configuration configuration, StorageBlockDefinition definition) : this(configuration, new List<StorageBlockDefinition>(new[] { definition }))
		{
		}

		/// <summary>
		///	Initializes a new instance of the <see cref="TaskStorageWrite"/> class.
		/// </summary>
		/// <param name="configuration">The configuration that needs to be written.</param>
		/// <param name="directory">The directory received from the TaskStorageDirectoryRead.</param>
		public TaskStorageWrite(Configuration configuration, List<StorageBlockDefinition> directory) : base(Options.Wakeup | Options.LockVerify)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory", "Directory may not be null");
			}
			if (configuration == null)
			{
				throw new ArgumentNullException("configuration", "Configuration may not be null");
			}
			finalizeAction = TaskStorageWriteFinalizeActions.Nothing;
			writeDebugData = true;
			FilterHardwarebound = true;
			blockList = null;
			this.configuration = configuration;
			this.directory = directory;
		}

		#endregion constructors and destructors

		#region public methods

		/// <summary>
		/// Must be called before the task runs to keep the version and timestamp blocks out of the
		/// write.
		/// </summary>
		internal void DisableDebugData()
		{
			writeDebugData = false;
		}
		protected override Result ExecuteTask()
		{
			Result res = TaskSequence();

			if (res == Result.Success)
			{
				log.InfoFormat("Storage write succeeded");
			}
			else
			{
				log.InfoFormat("Storage write failed ({0})", res);
			}
			return res;
		}
		#endregion public methods

		#region private methods

		private Result TaskSequence()
		{
			Result res;

			if (blockList == null)
			{
				Configuration config = configuration;

				if (FilterHardwarebound)
				{
					// deviceSN stays false when the configuration has no serial number, the read
					// fails, or the serial differs, and then hardware-bound entries are removed
					// from a copy so the caller's Configuration is untouched.
					bool deviceSN = false;
					if (configuration.Serialnumber.Length > 0)
					{
						TaskSerialnumberRead serialnumberRead = new TaskSerialnumberRead();
						deviceSN = (serialnumberRead.Execute(this, protocolHandler, null) == Result.Success && !string.IsNullOrEmpty(serialnumberRead.Serialnumber) && serialnumberRead.Serialnumber == configuration.Serialnumber);
					}

					config = new Configuration(configuration);
					if (!deviceSN)
					{
						config.Filter(new ConfigurationFilterSetHardwareBound(), ConfigurationFilterAction.RemoveMatched);
					}
				}
				// When Encode reports false, the task ends as Success without sending anything.
				if (!config.Encode(directory, out blockList))
				{
					return Result.Success;
				}
			}

			// Reached with the internal constructor given null, or when Encode succeeds without
			// producing a list.
			if (blockList == null)
			{
				return Result.Error;
			}

			// For each debug block, the last entry with the same Id and Version is removed and the
			// debug block is inserted at index 0. Debug blocks therefore replace stored copies,
			// are written first, and end up in reverse order of GetDebugData.
			if (writeDebugData)
			{
				foreach (StorageBlock debugBlock in GetDebugData())
				{
					for (int i = blockList.Count; i > 0; i--)
					{
						if (blockList[i - 1].Definition.Id == debugBlock.Definition.Id
							&& blockList[i - 1].Definition.Version == debugBlock.Definition.Version)
						{
							blockList.RemoveAt(i - 1);
							break;
						}
					}
					blockList.Insert(0, debugBlock);
				}
			}

			if (blockList.Count < 2)
			{
				log.InfoFormat("Writing Content of {0} Block", blockList.Count);
			}
			else
			{
				log.InfoFormat("Writing Content of {0} Block's", blockList.Count);
			}

			// Both write paths consume the same blockList.
			res = Capability.CommandsNvmExtended ? WriteExtended() : WriteLegacy();

			if (res == Result.Success)
			{
				// A reset command runs only after a successful write, and its own result is not
				// checked; an undefined enum value throws.
				switch (finalizeAction)
				{
				case TaskStorageWriteFinalizeActions.Softreset:
					ExecuteCommand(new CommandReset(CommandReset.ResetType.Software));
					break;
				case TaskStorageWriteFinalizeActions.Hardreset:
					ExecuteCommand(new CommandReset(CommandReset.ResetType.Hardware));
					break;
				case TaskStorageWriteFinalizeActions.Nothing:
					break;
				default:
					throw new ArgumentOutOfRangeException();
				}

				log.Info("Writing content done!");
			}
			return res;
		}

		/// <summary>
		/// Builds a separate Configuration holding the library's assembly version ("(unknown)" if
		/// it can't be read), placeholder application values and the current UTC time. It encodes
		/// that against the directory entries that match the version path filter and may run a
		/// TaskStorageDirectory read on the device. It throws unless exactly one block is encoded
		/// per remaining definition.
		/// </summary>
		private StorageBlock[] GetDebugData()
		{
			List<StorageBlockDefinition> directory = null;
			List<StorageBlock> blockList;
			Configuration cfg = new Configuration();
			ConfigurationFilterSet filter = new ConfigurationFilterSet("/Configuration/System/ComLibrary/Version");

			try
			{
				AssemblyName an = new AssemblyName(GetType().Assembly.FullName);
				cfg.SetString("/Configuration/System/ComLibrary/Version", an.Version.ToString());
			}
			catch (Exception e)
			{
				log.InfoFormat("Failed to get library information: {0}", e.Message);
				cfg.SetString("/Configuration/System/ComLibrary/Version", "(unknown)");
			}

			cfg.SetString("/Configuration/System/Application/Name", "(unknown)");
			cfg.SetString("/Configuration/System/Application/Version", "(unknown)");
			// The quoted separators keep '-' and ':' literal regardless of culture, giving an ISO
			// 8601 UTC form ending in Z.
			cfg.SetString("/Configuration/System/LastModified", DateTime.UtcNow.ToString(@"yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'"));

			// The given directory is used first; the device's own (unfiltered) directory is the
			// fallback when it holds no version block, so only the versions the device has are
			// written.
			if (this.directory != null)
			{
				directory = new List<StorageBlockDefinition>(this.directory);
				// RemoveUnmatched keeps only the definitions that match the filter, and the copy
				// leaves this.directory unchanged.
				BlockManager.Instance.Filter(directory, filter, ConfigurationFilterAction.RemoveUnmatched);
			}

			if (directory == null || directory.Count == 0)
			{
				TaskStorageDirectory deviceDirectory = new TaskStorageDirectory();
				directory = new List<StorageBlockDefinition>();
				if (deviceDirectory.Execute(this, protocolHandler, null) == Result.Success)
				{
					directory.AddRange(deviceDirectory.BlockList);
				}
				BlockManager.Instance.Filter(directory, filter, ConfigurationFilterAction.RemoveUnmatched);
			}

			cfg.Encode(directory, out blockList);

			if (blockList == null || blockList.Count != directory.Count)
			{
				throw new Exception("Failed to encode application information");
			}

			debugDataDefinition = (from x in blockList select x.Definition).ToArray();
			return blockList.ToArray();
		}

		/// <summary>
		/// Matches on Id only, unlike the Id-and-Version match used when debug blocks are inserted.
		/// </summary>
		private bool IsDebugData(StorageBlock block)
		{
			return debugDataDefinition != null && debugDataDefinition.Any(x => x.Id == block.Definition.Id);
		}

		public override string ToString()
		{
			return "Write data to the storage";
		}

		/// <summary>
		/// Writes using the older protocol version (not supporting extended commands), i.e. one command per block
		/// </summary>
		private Result WriteLegacy()
		{
			// A failed prepare aborts the whole write. After a block is written, Success,
			// DataIncomplete, AccessDenied, Error and PermissionViolation are reported for that
			// block and the loop goes on. Any other result, such as Timeout or Closed, ends it.
			for (int i = 0; i < blockList.Count; i++)
			{
				Result blockResult = PrepareBlockLegacy(blockList[i]);
				if (blockResult != Result.Success)
				{
					return blockResult;
				}
				blockResult = WriteBlockLegacy(blockList[i]);
				switch (blockResult)
				{
				case Result.Success:
				case Result.DataIncomplete:
				case Result.AccessDenied:
				case Result.Error:
				case Result.PermissionViolation:
					break;
				default:
					return blockResult;
				}
				if (!IsDebugData(blockList[i]))
				{
					UpdateProgress(i, blockList.Count, new TaskStorageWriteSubstep(blockList[i], blockResult));
				}
			}
			return Result.Success;
		}

		/// <summary>
		/// IsDataSelected returns true when the whole block is selected, so nothing needs to be
		/// merged. Otherwise selected receives the offsets that are read back and merged bit by bit
		/// below.
		/// </summary>
		private Result PrepareBlockLegacy(StorageBlock block)
		{
			IList<int> selected;
			byte[] readBuffer = new byte[1];

			if (block.IsDataSelected(0, block.Definition.Size, out selected))
				return Result.Success;

			// One-byte probe at offset 0. DataNotFound or DataInvalid means there is no usable
			// copy on the device, so the whole block is selected and written in full. Any other
			// probe result falls through to the per-byte reads.
			CommandStorageRead commandRead = new CommandStorageRead(block.Definition.Id, 0, readBuffer, 0, readBuffer.Length);
			Result result = ExecuteCommand(commandRead);

			if (result == Result.DataNotFound || result == Result.DataInvalid)
			{
				block.SetSelectedData(true);
			}
			else if (selected.Count > 0)
			{
				foreach (int offset in selected)
				{
					commandRead=new CommandStorageRead(block.Definition.Id, offset, readBuffer, 0, readBuffer.Length);
					result = ExecuteCommand(commandRead);
					if (result != Result.Success)
					{
						log.ErrorFormat("Cannot write partial byte data of Block {0:X4} due to read {1}.", block.Definition.Id, result);
						return result;
					}

					// The merge keeps the selected bits from block.Data and takes the rest from
					// the device. Example: mask 0x0F, block byte 0xAB and device byte 0x5C give
					// 0x0B | 0x50 = 0x5B, after which the byte counts as fully selected.
					byte mask = block.GetSelectionForData(offset);

					block.Data[offset] &= mask;
					block.Data[offset] |= (byte)((readBuffer[0] & ~mask) & 0xFF);
					block.SetSelectedData(offset, 1, true);

					log.InfoFormat("Read Block {0:X4} {1,5} Bytes at Offset {2,5} using Mask 0x{3,2:X}.", block.Definition.Id, readBuffer.Length, offset, (byte)~mask);
				}
			}

			return Result.Success;
		}

		/// <summary>
		/// Walks the selected ranges from the start of the block and sends each one in chunks of at
		/// most 16 bytes, so a 40-byte range takes writes of 16, 16 and 8. The first failed chunk
		/// stops everything, and its result is returned after logging. When GetSelectedRange finds
		/// no further range, the method returns Success.
		/// </summary>
		private Result WriteBlockLegacy(StorageBlock block)
		{
			Result result = Result.Success;
			bool abort = false;
			int sizeTransfered = 0;
			while (!abort)
			{
				int dataOffset;
				int dataLength;
				int chunkSize;

				if (!block.GetSelectedRange(sizeTransfered, out dataOffset, out dataLength))
				{
					return Result.Success;
				}

				int offset = 0;
				while (!abort && offset < dataLength)
				{
					chunkSize = Math.Min(dataLength - offset, 16);

					CommandStorageWrite writeCommand = new CommandStorageWrite(block.Data, dataOffset + offset, block.Definition.Id, dataOffset + offset, chunkSize);
					result = ExecuteCommand(writeCommand);

					if (result == Result.Success) { offset += chunkSize; } else { abort = true; }
				}

				// The next range search starts after the end of this range.
				sizeTransfered = dataOffset + dataLength;

				string report;
				if (dataOffset == 0 && dataLength == block.Definition.Size)
				{
					report = string.Format("Write Block {0:X4} {1,5} Bytes", block.Definition.Id, dataLength);
				}
				else
				{
					report = string.Format("Write Block {0:X4} {1,5} Bytes at Offset {2,5}", block.Definition.Id, dataLength, dataOffset);
				}
				if (result != Result.Success)
				{
					report = string.Format("{0} ({1})", report, result);
				}
				log.Info(report);
			}

			return result;
		}

		private Result WriteExtended()
		{
			Result result = PrepareBlocksExtended();
			if (result == Result.Success)
			{
				result = WriteBlocksExtended();
			}

			return result;
		}

		/// <summary>
		/// Calls NextReadCommand until it returns null. Index, block and offset carry across calls,
		/// so each command picks up where the previous one filled up. A failed command aborts. A
		/// failed chunk result for the block being filled when the command was cut moves the index
		/// past that block.
		/// </summary>
		private Result PrepareBlocksExtended()
		{
			CommandStorageExtendedRead command;
			StorageBlock extraData = null;
			int extraBlockIndex = 0;
			int extraOffset = 0;
			while ((command = NextReadCommand(ref extraBlockIndex, ref extraData, ref extraOffset)) != null)
			{
				bool blockAvailable = false;
				Result res = ExecuteCommand(command);
				if (res != Result.Success)
				{
					return res;
				}

				foreach (CommandStorageExtended.DataResult dataResult in command.GetData())
				{
					if (dataResult.Result != Result.Success && dataResult.Block == extraData)
					{
						blockAvailable = true;
					}
				}

				extraBlockIndex += blockAvailable ? 1 : 0;
			}
			return Result.Success;
		}

		/// <summary>
		/// Executes each packed write command, and a failed command aborts. Otherwise every
		/// non-debug block's chunk result goes into one substep per command, and the index advances
		/// past the cut block just as in PrepareBlocksExtended.
		/// </summary>
		private Result WriteBlocksExtended()
		{
			CommandStorageExtendedWrite command;
			StorageBlock extraData = null;
			int extraBlockIndex = 0;
			int extraOffset = 0;
			while ((command = NextWriteCommand(ref extraBlockIndex, ref extraData, ref extraOffset)) != null)
			{
				List<StorageBlock>errorBlocks=new List<StorageBlock>();
				bool nextCommand = false;

				Result res = ExecuteCommand(command);
				if (res != Result.Success)
				{
					return res;
				}

				TaskStorageWriteSubstep substep = new TaskStorageWriteSubstep(res);

				foreach (CommandStorageExtended.DataResult dataResult in command.GetData())
				{
					if (dataResult.Result != Result.Success && dataResult.Block == extraData)
					{
						nextCommand = true;
					}

					if (!IsDebugData(dataResult.Block) && !errorBlocks.Contains(dataResult.Block))
					{
						// A DataIncomplete block is rewritten once through the one-block legacy
						// path; errorBlocks prevents a second rewrite for later chunks of the same
						// block in this command.
						if (dataResult.Result == Result.DataIncomplete)
						{
							errorBlocks.Add(dataResult.Block);
							substep.AddBlockResult(dataResult.Block, WriteBlockLegacy(dataResult.Block));
						}
						else
						{
							substep.AddBlockResult(dataResult.Block, dataResult.Result);
						}
					}
				}

				// Progress is reported once per command, using the block index reached so far.
				UpdateProgress(extraBlockIndex, blockList.Count, substep);

				extraBlockIndex += nextCommand ? 1 : 0;
			}

			return Result.Success;
		}

		/// <summary>
		/// For each block not fully selected from offset, adds to one read command either a
		/// one-byte Exists chunk at offset 0, when no byte is partly selected, or a one-byte
		/// BitFillup chunk per partly selected offset. If AddDataChunk accepts no byte, the command
		/// is full; it is returned with the state pointing at the block, and for BitFillup at the
		/// offset, to resume from. Returns null when no block needs reading.
		/// </summary>
		private CommandStorageExtendedRead NextReadCommand(ref int blockIndex, ref StorageBlock block, ref int offset)
		{
			CommandStorageExtendedRead command = null;

			while (blockIndex < blockList.Count)
			{
				if (blockList[blockIndex] != block)
				{
					offset = 0;
					block = blockList[blockIndex];
				}

				IList<int> selectedByteOffsets;
				if (!block.IsDataSelected(offset, block.Definition.Size - offset, out selectedByteOffsets))
				{
					if (command == null)
					{
						command = new CommandStorageExtendedRead(Capability.PayloadRequest, Capability.PayloadResponse);
					}

					if (selectedByteOffsets.Count == 0)
					{
						if (command.AddDataChunk(CommandStorageExtended.DataType.Exists, block, 0, 1) != 1)
						{
							return command;
						}
					}
					else
					{
						foreach (int selectedOffset in selectedByteOffsets)
						{
							if (command.AddDataChunk(CommandStorageExtended.DataType.BitFillup, block, selectedOffset, 1) != 1)
							{
								offset = selectedOffset;
								return command;
							}
						}
					}
				}

				blockIndex++;
			}

			return command;
		}

		/// <summary>
		/// Packs the selected ranges of consecutive blocks into one write command; AddDataChunk
		/// returns how many bytes it took, and a shortfall means the command is full. Example: a
		/// 300-byte range at offset 100 of which 200 bytes fit leaves offset at 300, and the next
		/// call resumes with GetSelectedRange(300). Returns null once every range is sent.
		/// </summary>
		private CommandStorageExtendedWrite NextWriteCommand(ref int blockIndex, ref StorageBlock block, ref int offset)
		{
			CommandStorageExtendedWrite command = null;

			while (blockIndex < blockList.Count)
			{
				if (blockList[blockIndex] != block)
				{
					offset = 0;
					block = blockList[blockIndex];
				}

				int selectedOffset;
				int selectedSize;
				while (block.GetSelectedRange(offset, out selectedOffset, out selectedSize))
				{
					if (command == null)
					{
						command = new CommandStorageExtendedWrite(Capability.PayloadRequest, Capability.PayloadResponse);
					}

					offset = selectedOffset + command.AddDataChunk(block, selectedOffset, selectedSize);
					if (offset != (selectedOffset + selectedSize))
					{
						return command;
					}
				}

				blockIndex++;
			}

			return command;
		}

		#endregion private methods
	}
}
