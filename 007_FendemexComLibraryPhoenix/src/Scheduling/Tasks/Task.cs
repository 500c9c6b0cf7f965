using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using Fendemex.ComLibrary.Phoenix.Driver;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Scheduling.Commands;
using Fendemex.Log.Slf4Net;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks
{
	/// <summary>
	/// Base of every task. <see cref="Execute"/> runs, in this order: observer start; the steps the
	/// options ask for (wake-up, capability query, lock check); <see cref="ExecuteTask"/>; observer
	/// completed. A nested task (parent given) takes over the parent's capabilities, lock status and
	/// session. Capabilities read from a device are kept per <see cref="IConnection"/>, so a task
	/// run later over the same connection (with a new protocol handler) still knows them.
	/// </summary>
	public abstract class Task : ITask
	{
		#region members

		/// <summary>
		/// Time in ms a command waits for its answer.
		/// </summary>
		protected const int CommandTimeoutDefault = 1000;

		/// <summary>
		/// How often a command is repeated after a timeout.
		/// </summary>
		protected const int CommandRetriesDefault = 2;

		/// <summary>
		/// Sent to a device that needs waking up: flag octets, which a SciFrame receiver only takes
		/// as frame boundaries.
		/// </summary>
		private static readonly byte[] wakeupSequence = { 0x7E, 0x7E, 0x7E, 0x7E };

		private readonly static ILog log = LogManager.GetLogger(typeof(Task));
		private readonly static ConditionalWeakTable<IConnection, SciCapabilities> capabilityCache = new ConditionalWeakTable<IConnection, SciCapabilities>();

		private readonly Options options;
		private readonly List<Substep> substeps = new List<Substep>();
		private ITaskObserver observer;
		private SessionData session;
		private int progressIndex;
		private int progressCount;

		protected IProtocolHandler protocolHandler;

		#endregion members

		#region properties

		public object Owner { get; set; }

		public DateTime StartTime { get; set; }

		public TimeSpan IntervalSpan { get; set; }

		public TaskPriorities Priority { get; set; }

		public int ProgressIndex
		{
			get
			{
				return progressIndex;
			}
		}

		public int ProgressCount
		{
			get
			{
				return progressCount;
			}
		}

		public int ProgressPercent
		{
			get
			{
				return (progressCount > 0) ? (progressIndex * 100 / progressCount) : 0;
			}
		}

		/// <summary>
		/// The device's SCI capabilities; not valid (legacy defaults) while none were read.
		/// </summary>
		protected SciCapabilities Capability { get; private set; }

		/// <summary>
		/// The device's lock status, or null while it was not read.
		/// </summary>
		protected LockStatus LockStatus { get; private set; }

		#endregion properties

		#region constructors and destructors

		protected Task() : this(Options.None)
		{
		}

		protected Task(Options options)
		{
			this.options = options;
			Capability = new SciCapabilities();
		}

		[Flags]
		protected enum Options
		{
			None = 0x0,
			Wakeup = 0x1,
			LockVerify = 0x2,
			Capability = 0x4,
		}

		#endregion constructors and destructors

		#region public methods

		public Result Execute(ITask parentTask, IProtocolHandler protocolHandler, ITaskObserver observer)
		{
			Result result;

			this.protocolHandler = protocolHandler;
			this.observer = observer;
			substeps.Clear();
			progressIndex = 0;
			progressCount = 0;

			Task parent = parentTask as Task;
			if (parent != null)
			{
				Capability = parent.Capability;
				LockStatus = parent.LockStatus;
				session = parent.session;
			}

			if (!Capability.AreValid)
			{
				SciCapabilities known;
				lock (capabilityCache)
				{
					if (capabilityCache.TryGetValue(protocolHandler.Connection, out known))
					{
						Capability = known;
					}
				}
			}

			if (observer != null)
			{
				observer.Start(this);
			}

			try
			{
				result = Prepare();
				if (result == Result.Success)
				{
					result = ExecuteTask();
				}
			}
			catch (Exception e)
			{
				log.Warn(string.Format("Task '{0}' failed with an exception.", this), e);
				result = Result.Exception;
			}

			if (observer != null)
			{
				observer.Completed(this, result, substeps.ToArray());
			}

			return result;
		}

		#endregion public methods

		#region protected methods

		protected abstract Result ExecuteTask();

		protected Result ExecuteCommand(ICommand command)
		{
			return ExecuteCommand(command, CommandTimeoutDefault, CommandRetriesDefault);
		}

		protected Result ExecuteCommand(ICommand command, int timeout, int retries)
		{
			return command.Execute(protocolHandler, session, timeout, retries);
		}

		protected void UpdateProgress(int index, int count)
		{
			UpdateProgress(index, count, null);
		}

		protected void UpdateProgress(int index, int count, Substep substep)
		{
			progressIndex = index;
			progressCount = count;

			if (substep != null)
			{
				substeps.Add(substep);
			}

			if (observer != null)
			{
				observer.Progress(this, index, count, substep);
			}
		}

		/// <summary>
		/// Maps the sub-progress index of count into the window offset ... offset + range out of
		/// total; e.g. (1, 1, 100, 100, 300) reports 200 of 300.
		/// </summary>
		protected void UpdateProgress(int index, int count, int offset, int range, int total)
		{
			UpdateProgress(offset + ((count > 0) ? (range * index / count) : range), total, null);
		}

		#endregion protected methods

		#region private methods

		/// <summary>
		/// The steps before <see cref="ExecuteTask"/> that the options ask for.
		/// </summary>
		private Result Prepare()
		{
			if (HasOption(Options.Wakeup) && protocolHandler.Connection.RequireWakeup)
			{
				try
				{
					protocolHandler.Connection.TransmitData(wakeupSequence, 0, wakeupSequence.Length);
				}
				catch (ConnectionClosedException)
				{
					return Result.Closed;
				}
				catch (ConnectionTimeoutException)
				{
					return Result.Timeout;
				}
				Thread.Sleep(protocolHandler.Connection.PropagationDelay);
			}

			// A device that does not answer the query keeps the legacy defaults.
			if (HasOption(Options.Capability) && !Capability.AreValid)
			{
				CommandSciCapabilities commandCapabilities = new CommandSciCapabilities();
				Result result = ExecuteCommand(commandCapabilities);
				if (result == Result.Success)
				{
					Capability = commandCapabilities.Capabilities;
					lock (capabilityCache)
					{
						capabilityCache.Remove(protocolHandler.Connection);
						capabilityCache.Add(protocolHandler.Connection, Capability);
					}
				}
				else if (result == Result.Closed)
				{
					return result;
				}
				else
				{
					log.InfoFormat("Capabilities not available ({0}), using legacy commands", result);
				}
			}

			// Only a device with lock key commands can be locked.
			if (HasOption(Options.LockVerify) && Capability.CommandsLockkey)
			{
				if (LockStatus == null)
				{
					CommandLockStatus commandLockStatus = new CommandLockStatus();
					Result result = ExecuteCommand(commandLockStatus);
					if (result != Result.Success)
					{
						return result;
					}
					LockStatus = commandLockStatus.LockStatus;
				}

				if (LockStatus.IsLocked && session == null)
				{
					log.InfoFormat("Task '{0}' refused, the device is locked", this);
					return Result.Locked;
				}
			}

			return Result.Success;
		}

		private bool HasOption(Options option)
		{
			return (options & option) == option;
		}

		#endregion private methods
	}
}
