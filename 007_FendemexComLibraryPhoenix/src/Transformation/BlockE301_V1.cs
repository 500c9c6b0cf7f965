/*
 * Version 1 keeps the 13-byte pager ID at offset 0 and appends a 16-byte organisation ID at offset
 * 13, giving a 29-byte block.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockE301_V1 : Block
    {
        public BlockE301_V1()
            : base(DataBlockId.ReceiverIdentification, 1, 29)
        {
            AddSetting(new BlockElementString(this, 0, 13, "/Configuration/Settings/System/PagerID", string.Empty));
            AddSetting(new BlockElementString(this, 13, 16, "/Configuration/Settings/System/OrganisationID", string.Empty));
        }
    }
}
