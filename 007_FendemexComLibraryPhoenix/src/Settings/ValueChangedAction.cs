/*
 * Paired before-and-after stages for inserting, changing and removing a value.
 */
namespace Fendemex.ComLibrary.Phoenix.Settings
{
    public enum ValueChangedAction
    {
        Inserting = 0,
        Inserted,
        Changing,
        Changed,
        Removing,
        Removed
    }
}
