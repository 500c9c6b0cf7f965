/*
 * Version 2 is a reduced 10-byte service layout. It holds a 6-byte repair number, one-byte print
 * and item indexes at offsets 6 and 7, the quartz type as a whole byte at offset 8, and a hardware
 * model byte at offset 9 that defaults to 0xff.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockE000_V2 : Block
    {
        public BlockE000_V2()
            : base(DataBlockId.ServiceSettings, 2, 10)
        {
            AddSetting(new BlockElementString(this, 0, 6, "/Configuration/Settings/Service/RepairNumber", ""));
            AddSetting(new BlockElementString(this, 6, 1, "/Configuration/Settings/Service/PrintIndex", ""));
            AddSetting(new BlockElementString(this, 7, 1, "/Configuration/Settings/Service/ItemIndex", ""));
            AddSetting(new BlockElementUInt8(this, 8, "/Configuration/Settings/Service/QuarzType", 0));
            AddSetting(new BlockElementUInt8(this, 9, "/Configuration/Settings/Service/Hardware/Model", 0xff));
        }
    }
}
