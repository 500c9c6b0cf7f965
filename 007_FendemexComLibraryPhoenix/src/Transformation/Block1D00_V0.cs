using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Block implementation with version order combination 7424_V0
    /// </summary>
    internal class Block1D00_V0 : Block
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Block1D00_V0"/> class.
        /// </summary>
        public Block1D00_V0() : base(7424, 0, 16)
        {
            // 16 bytes give 128 monitoring flags, one per bundle set. Set i lives in byte i/8, bit
            // i%8; for example, set 10 is byte 1, bit 2.
            for (int i = 0; i < Size * 8; i++)
            {
                int storageOffset = i / 8;
                int storageOffsetBit = i % 8;
                AddSetting(new BlockElementBitfield(this, storageOffset, storageOffsetBit, 1, Path("/Configuration/Settings/Bundle/Set{0}/Monitoring/Enable", i), 0, 0, 1));
            }
        }
        #endregion
    }
}
