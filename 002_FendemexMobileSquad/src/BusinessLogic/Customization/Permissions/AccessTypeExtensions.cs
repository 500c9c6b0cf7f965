/*
 * Tests an AccessType for the Read or Write flag; HasFlag is true whenever that flag's bits are
 * set, whatever other flags are present.
 */
namespace Fendemex.Mobile.Squad.BusinessLogic.Customization.Permissions
{
    public static class AccessTypeExtensions
	{
        public static bool HasReadAccess(this AccessType accessType)
        {
            return (accessType).HasFlag(AccessType.Read);
        }

        public static bool HasWriteAccess(this AccessType accessType)
        {
            return (accessType).HasFlag(AccessType.Write);
        }
    }
}
