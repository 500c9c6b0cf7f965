/*
 * Asks the device for its supported feature flags with a single command, using the default command
 * timeout and the Retries count (2 unless changed). On success, the command's byte array is kept
 * in FeatureFlags, which is otherwise left unchanged (null on a new instance). The log reports how
 * many bits are set.
 */
using System.Collections.Generic;
using Fendemex.ComLibrary.Phoenix.Scheduling.Commands;
using Fendemex.Log.Slf4Net;

// ReSharper disable once CheckNamespace
namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks
{
	/// <summary>
	/// This task reads the flags supported values by querying the mobile device
	/// </summary>
	public class TaskSupportedFeatureFlag : Task
	{
		#region members

		private readonly static ILog log = LogManager.GetLogger();
		private byte[] featureFlags;
		private int retries;

		#endregion members

		#region properties

		public byte[] FeatureFlags
		{
			get
			{
				return featureFlags;
			}
		}

		/// <summary>
		/// Read only when TaskSequence runs, so it must be set before the task executes.
		/// </summary>
		public int Retries
		{
			get
			{
				return retries;
			}
			set
			{
				retries = value;
			}
		}

		#endregion properties

		#region constructors and destructors

		public TaskSupportedFeatureFlag() : base(Options.Wakeup)
		{
			retries = 2;
		}
		#endregion constructors and destructors

		#region public methods

		protected override Result ExecuteTask()
		{
			Result res = TaskSequence();

			if (res == Result.Success)
			{
				log.InfoFormat("Get supported feature flag returned {0} items", GetBitCount(featureFlags));
			}
			else
			{
				log.InfoFormat("Get supported feature flag failed ({0})", res);
			}
			return res;
		}

		#endregion public methods

		#region private methods

		private Result TaskSequence()
		{
			CommandSupportedFeatureFlag commandSupportedFeatureFlag = new CommandSupportedFeatureFlag();

			Result result = ExecuteCommand(commandSupportedFeatureFlag, CommandTimeoutDefault, retries);

			if (result == Result.Success)
			{
				// Stored only on Success, so a failed run keeps any earlier value.
				featureFlags = commandSupportedFeatureFlag.FeatureFlags;
			}

			return result;
		}

		/// <summary>
		/// Counts the set bits across all bytes by testing each of the 8 bit positions. Example:
		/// {0x03, 0x80} gives 2 + 1 = 3.
		/// </summary>
		private static int GetBitCount(IEnumerable<byte> buffer)
		{
			int cnt = 0;

			foreach (byte flag in buffer)
			{
				for (int i = 0; i < 8; i++)
				{
					cnt += (flag >> i) & 0x01;
				}
			}
			return cnt;
		}

		public override string ToString()
		{
			return "Read the supported feature flag";
		}
		#endregion private methods
	}
}
