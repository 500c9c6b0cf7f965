/*
 * Pairs a Category with its AccessType; ToString gives both joined by two colons, for example
 * Startup::Read when only the read flag is set.
 */
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.Mobile.Squad.BusinessLogic.Customization.Permissions
{
    public struct Permission
    {
        public Permission(Category category, AccessType access)
        {
            this.Category = category;
            this.Access = access;
        }

        public Category Category { get; }

        public AccessType Access { get; }

        public override string ToString()
        {
            return $"{Category}::{Access}";
        }
    }
}
