/*
 * Version 1 of the service settings layout, 24 bytes long, keeps the same six strings at bytes 0
 * to 21 as version 0 but has no quartz type byte. The production version bytes therefore move down
 * to offsets 22 and 23.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockE000_V1 : Block
    {
        public BlockE000_V1()
            : base(DataBlockId.ServiceSettings, 1, 24)
        {
            AddSetting(new BlockElementString(this, 0, 6, "/Configuration/Settings/Service/RepairNumber", ""));
            AddSetting(new BlockElementString(this, 6, 5, "/Configuration/Settings/Service/OrderProject", ""));
            AddSetting(new BlockElementString(this, 11, 5, "/Configuration/Settings/Service/OrderNumber", ""));
            AddSetting(new BlockElementString(this, 16, 4, "/Configuration/Settings/Service/OrderCount", ""));
            AddSetting(new BlockElementString(this, 20, 1, "/Configuration/Settings/Service/PrintIndex", ""));
            AddSetting(new BlockElementString(this, 21, 1, "/Configuration/Settings/Service/ItemIndex", ""));
            // Offset 22 here holds the major version, whereas versions 0 and 3 keep the quartz
            // bitfield at that offset.
            AddSetting(new BlockElementUInt8(this, 22, "/Configuration/Settings/Service/ProductionVersion/Major", 0));
            AddSetting(new BlockElementUInt8(this, 23, "/Configuration/Settings/Service/ProductionVersion/Minor", 0));
        }
    }
}
