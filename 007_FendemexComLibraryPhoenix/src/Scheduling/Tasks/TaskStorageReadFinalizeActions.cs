/*
 * Flags for extra steps after a storage read; Nothing is zero.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks
{
	[Flags()]
	public enum TaskStorageReadFinalizeActions
	{
		Nothing			= 0x0000,
		Serialnumber	= 0x0001,
	}
}
