/*
 * Asks the device for its supported payload values with a single command, using the default
 * timeout and the Retries count (2 unless changed). On success, the returned bytes are kept in
 * Payloads, which is otherwise left unchanged (null on a new instance). The log reports the array
 * length rather than a bit count.
 */
using Fendemex.ComLibrary.Phoenix.Scheduling.Commands;
using Fendemex.Log.Slf4Net;

// ReSharper disable once CheckNamespace
namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks
{
	/// <summary>
	/// This task reads the supported payload values by querying the mobile device
	/// </summary>
	public class TaskSupportedPayload : Task
	{
		#region members

		private readonly static ILog log = LogManager.GetLogger();
		private byte[] payloads;
		private int retries;

		#endregion members

		#region properties

		public byte[] Payloads
		{
			get
			{
				return payloads;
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

		public TaskSupportedPayload() : base(Options.Wakeup)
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
				log.InfoFormat("Get supported payload returned {0} items", payloads.Length);
			}
			else
			{
				log.InfoFormat("Get supported payload items failed ({0})", res);
			}
			return res;
		}

		#endregion public methods

		#region private methods

		private Result TaskSequence()
		{
			CommandSupportedPayload commandSupportedPayload = new CommandSupportedPayload();

			Result result = ExecuteCommand(commandSupportedPayload, CommandTimeoutDefault, retries);

			if (result == Result.Success)
			{
				// Stored only on Success, so a failed run keeps any earlier value.
				payloads = commandSupportedPayload.Payloads;
			}

			return result;
		}

		public override string ToString()
		{
			return "Read the supported payload items";
		}
		#endregion private methods
	}
}
