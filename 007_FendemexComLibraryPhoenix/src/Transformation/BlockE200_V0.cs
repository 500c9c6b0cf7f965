/*
 * Maps the whole 32-byte user information block to a single string setting that defaults to empty.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockE200_V0 : Block
    {
        public BlockE200_V0()
            : base(DataBlockId.UserInformation, 0, 32)
        {
            AddSetting(new BlockElementString(this, 0, 32, "/Configuration/Settings/System/Userinfo", ""));
        }
    }
}
