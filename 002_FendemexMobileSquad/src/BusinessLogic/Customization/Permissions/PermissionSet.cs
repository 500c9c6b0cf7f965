/*
 * Builds one Permission per Category value, in enum order, from each category's permission byte in
 * the configuration; ToString joins them with commas.
 */
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.Mobile.Squad.BusinessLogic.Customization.FilterSets;
using Fendemex.Mobile.Squad.Core.Extensions;
using System;
using System.Collections.Generic;

namespace Fendemex.Mobile.Squad.BusinessLogic.Customization.Permissions
{
    public class PermissionSet : List<Permission>
    {
        public PermissionSet(Configuration configuration)
        {
            foreach(Category category in Enum.GetValues(typeof(Category)))
            {
                // A non-null return from GetByte resets value to 0, so that category ends up with
                // neither the read nor the write flag.
                if (configuration.GetByte(category.GetConfigurationPath(), out byte value) != null)
                {
                    value = 0;
                }

                this.Add(new Permission(category, (AccessType)value));
            }
        }

        public override string ToString()
        {
            return this.ToCustomString(x => x, ", ");
        }
    }
}
