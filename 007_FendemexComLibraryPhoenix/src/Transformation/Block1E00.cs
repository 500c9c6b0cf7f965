using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Block implementation with version order combination 7680_V0
    /// </summary>
    internal class Block1E00_V0 : Block
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Block1E00_V0"/> class.
        /// </summary>
        public Block1E00_V0() : base(7680, 0, 1)
        {
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Must be overwritten to transform a Configuration value to the related data array
        /// Method is called by Encode()
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <param name="storage">Storage.</param>
        /// <returns><c>true</c>, if storage array could be updated, <c>false</c> otherwise.</returns>
        protected override bool BlockEncode(Configuration configuration, StorageBlock storage)
        {
            // feature not supported in configuration
            storage.SetHandledData(0, 0, 2, true);
            // The first two bits are marked as handled and selected even though no setting maps
            // them, so this method alone decides their value.
            storage.SetSelectedData(0, 0, 2, true);

            // mode always automatic speed
            storage.Data[0] &= 0xfc;

            // The two lowest bits are cleared by the mask 0xfc and every other bit is kept, so
            // encoding always succeeds.
            return true;
        }
        #endregion
    }


    /// <summary>
    /// Block implementation with version order combination 7680_V1
    /// </summary>
    internal class Block1E00_V1 : Block
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Block1E00_V1"/> class.
        /// </summary>
        public Block1E00_V1() : base(7680, 1, 1)
        {
            // Only bit 0 is mapped as the radio mode setting. The other bits of the byte have no
            // setting.
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Radio/EA/Mode", 0, 0, 1));
        }
        #endregion
    }
}
