/*
 * Schedulable unit of work with an owner, a start time, a repeat interval and a priority; it runs
 * through a protocol handler, reports to an observer and exposes its progress.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Protocol;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks
{
	public interface ITask
	{
		object Owner
		{
			get;
			set;
		}

		DateTime StartTime
		{
			get;
			set;
		}

		TimeSpan IntervalSpan
		{
			get;
			set;
		}

		TaskPriorities Priority
		{
			get;
			set;
		}

		int ProgressIndex
		{
			get;
		}

		int ProgressCount
		{
			get;
		}

		int ProgressPercent
		{
			get;
		}

		Result Execute(ITask parentTask, IProtocolHandler protocolHandler, ITaskObserver observer);
	}
}
