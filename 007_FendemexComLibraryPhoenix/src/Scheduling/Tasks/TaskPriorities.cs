/*
 * Task priority levels, declared in ascending order from Low to High.
 */
namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks
{
	public enum TaskPriorities
	{
		Low,
		Medium,
		High,
	}
}
