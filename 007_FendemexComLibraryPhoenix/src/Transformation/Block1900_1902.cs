using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	/// <summary>
	/// Block implementation with version order combination 6400_V1, 6401_V1, 6402_V1
	/// </summary>
	internal class Block1900_1902_V1 : Block
	{
		#region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Block1900_1902_V1"/> class.
        /// </summary>
        public Block1900_1902_V1() : base(6400, 6402, 1, 161)
		{
			// The block is 161 bytes: one flag byte at offset 0, a 32-byte match text at offset 1
			// and a 128-byte replacement at offset 33, so 1 + 32 + 128 = 161. Bit 0 of the flag
			// byte holds the speech enable.
			AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Text/Transformation/Set{0}/Enable/Speech", 0, 0, 1));
			// Bit 1 of the same flag byte holds the message enable. Keep it separate from bit 0 so
			// both flags can share offset 0.
			AddSetting(new BlockElementBitfield(this, 0, 1, 1, "/Configuration/Settings/Text/Transformation/Set{0}/Enable/Message", 0, 0, 1));
			AddSetting(new BlockElementString(this, 1, 32, "/Configuration/Settings/Text/Transformation/Set{0}/Match"));
			AddSetting(new BlockElementString(this, 33, 128, "/Configuration/Settings/Text/Transformation/Set{0}/Replacement"));
        }
        #endregion
    }


    /// <summary>
    /// Block implementation with version order combination 6400_V2, 6401_V2, 6402_V2
    /// </summary>
    internal class Block1900_1902_V2 : Block
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Block1900_1902_V2"/> class.
        /// </summary>
        public Block1900_1902_V2() : base(6400, 6402, 2, 161)
        {
            // This version maps no speech flag, so bit 0 of the flag byte has no setting here.
            // Only the message enable at bit 1 remains, and the rest of the layout matches version
            // 1.
            AddSetting(new BlockElementBitfield(this, 0, 1, 1, "/Configuration/Settings/Text/Transformation/Set{0}/Enable/Message", 0, 0, 1));
            AddSetting(new BlockElementString(this, 1, 32, "/Configuration/Settings/Text/Transformation/Set{0}/Match"));
            AddSetting(new BlockElementString(this, 33, 128, "/Configuration/Settings/Text/Transformation/Set{0}/Replacement"));
        }
        #endregion
    }
}
