/*
 * Maps the 13-byte serial number block to one 13-byte string setting under the system paths,
 * defaulting to empty.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockE300_V0 : Block
    {
        public BlockE300_V0()
            : base(DataBlockId.Serialnumber, 0, 13)
        {
            AddSetting(new BlockElementString(this, 0, 13, "/Configuration/System/Serialnumber", string.Empty));
        }
    }
}
