/*
 * Lays out the 25-byte service settings block, version 0. Six fixed-width strings fill bytes 0 to
 * 21, a quartz type sits in the low three bits of byte 22, and production major and minor version
 * bytes sit at offsets 23 and 24.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockE000_V0 : Block
    {
        public BlockE000_V0()
            : base(DataBlockId.ServiceSettings, 0, 25)
        {
            AddSetting(new BlockElementString(this, 0, 6, "/Configuration/Settings/Service/RepairNumber", ""));
            AddSetting(new BlockElementString(this, 6, 5, "/Configuration/Settings/Service/OrderProject", ""));
            AddSetting(new BlockElementString(this, 11, 5, "/Configuration/Settings/Service/OrderNumber", ""));
            AddSetting(new BlockElementString(this, 16, 4, "/Configuration/Settings/Service/OrderCount", ""));
            AddSetting(new BlockElementString(this, 20, 1, "/Configuration/Settings/Service/PrintIndex", ""));
            AddSetting(new BlockElementString(this, 21, 1, "/Configuration/Settings/Service/ItemIndex", ""));
            // Shift 0 and count 3 cover bits 0 to 2. With no range given the allowed values are 0
            // to 7 (2^3 - 1), and encoding leaves the other five bits of byte 22 as they were.
            AddSetting(new BlockElementBitfield(this, 22, 0, 3, "/Configuration/Settings/Service/QuarzType", 0));
            AddSetting(new BlockElementUInt8(this, 23, "/Configuration/Settings/Service/ProductionVersion/Major", 0));
            AddSetting(new BlockElementUInt8(this, 24, "/Configuration/Settings/Service/ProductionVersion/Minor", 0));
        }
    }
}
