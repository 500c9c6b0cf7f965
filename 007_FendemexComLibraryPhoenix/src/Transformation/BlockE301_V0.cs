/*
 * Maps the 13-byte receiver identification block, version 0, to a single pager ID string that
 * fills all 13 bytes.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockE301_V0 : Block
    {
        public BlockE301_V0()
            : base(DataBlockId.ReceiverIdentification, 0, 13)
        {
            AddSetting(new BlockElementString(this, 0, 13, "/Configuration/Settings/System/PagerID", ""));
        }
    }
}
