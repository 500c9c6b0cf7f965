/*
 * Version 1 extends the 64-byte layout of version 0 to 84 bytes by appending a 20-byte
 * last-modified string at offset 64. The first three strings keep their offsets and widths, so 16
 * + 32 + 16 + 20 = 84.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockE101_V1 : Block
    {
        public BlockE101_V1()
            : base(DataBlockId.PpmSettings, 1, 84)
        {
            AddSetting(new BlockElementString(this, 0, 16, "/Configuration/System/ComLibrary/Version", string.Empty));
            AddSetting(new BlockElementString(this, 16, 32, "/Configuration/System/Application/Name", string.Empty));
            AddSetting(new BlockElementString(this, 48, 16, "/Configuration/System/Application/Version", string.Empty));
            AddSetting(new BlockElementString(this, 64, 20, "/Configuration/System/LastModified", string.Empty));
        }
    }
}
