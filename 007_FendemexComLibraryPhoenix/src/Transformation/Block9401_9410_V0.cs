/*
 * Defines one 21-byte string layout shared by the whole id range from the first to the last
 * unsolicited answer block. Each block's position in that range is passed with the Set{0} path
 * when its configuration path is built.
 */
using Fendemex.ComLibrary.Phoenix.Data;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block9401_9410_V0 : Block
    {
        public Block9401_9410_V0()
            : base(DataBlockId.UnsolicitedConfigurationAnswer, DataBlockId.UnsolicitedConfigurationAnswerLast, 0, 21)
        {
            AddSetting(new BlockElementString(this, 0, 21, "/Configuration/Settings/Feedback/Unsolicited/Answer/Set{0}", string.Empty));
        }
    }
}
