/*
 * Lays out the 64-byte PPM block as three fixed-width strings: a 16-byte library version at offset
 * 0, a 32-byte application name at 16 and a 16-byte application version at 48.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockE101_V0 : Block
    {
        public BlockE101_V0()
            : base(DataBlockId.PpmSettings, 0, 64)
        {
            AddSetting(new BlockElementString(this, 0, 16, "/Configuration/System/ComLibrary/Version", string.Empty));
            AddSetting(new BlockElementString(this, 16, 32, "/Configuration/System/Application/Name", string.Empty));
            AddSetting(new BlockElementString(this, 48, 16, "/Configuration/System/Application/Version", string.Empty));
        }
    }
}
