/*
 * Receives task callbacks in order: start, progress per substep with index and count, then
 * completion.
 */
using System;
using System.Collections.Generic;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks
{
	public interface ITaskObserver
	{
		void Start(ITask task);

		void Progress(ITask task, int index, int count, Substep substep);

		void Completed(ITask task, Result result, IEnumerable<Substep> substeps);
	}
}
