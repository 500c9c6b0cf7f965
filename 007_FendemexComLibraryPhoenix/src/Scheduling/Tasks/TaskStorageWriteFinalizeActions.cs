/*
 * Chooses which reset, if any, follows a storage write.
 */
namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks
{
	public enum TaskStorageWriteFinalizeActions
	{
		Nothing,
		Softreset,
		Hardreset,
	}
}
