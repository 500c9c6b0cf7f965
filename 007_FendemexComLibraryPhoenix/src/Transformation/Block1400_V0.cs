/*
 * Maps the 4-byte profile block at offset 0x1400, version 0, onto profile selection and
 * availability settings. Byte 0 is a whole-byte value for the selected profile, byte 1 bit 0 is
 * the extended-profile enable, and the availability flags for sets 0 to 8 run upward from bit 0 of
 * byte 2 and continue into byte 3.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Block 1400:0 (profile) of the device configuration.
    /// </summary>
    /// <remarks>
    /// <para> Offset: 0x1400 </para>
    /// <para> Size: 4 Bytes </para>
    /// </remarks>
    internal class Block1400_V0 : Block
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Block1400_V0"/> class.
        /// </summary>
        public Block1400_V0() : base(0x1400, 0, 4)
        {
            AddSetting(new BlockElementUInt8(this, 0x0000, "/Configuration/Settings/Profile/Selected", 0x00, 0x00, 0x08));
            AddSetting(new BlockElementBitfield(this, 0x0001, 0, 1, "/Configuration/Settings/Profile/Extended/Enable", 0));
            // These flags count from the lowest bit, unlike the charger flags: set n sits in byte
            // 0x0002 + n / 8 at bit n % 8, so set 8 wraps to byte 0x0003, bit 0.
            AddSetting(new BlockElementBitfield(this, 0x0002, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Available", 0), 0));
            AddSetting(new BlockElementBitfield(this, 0x0002, 1, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Available", 1), 0));
            AddSetting(new BlockElementBitfield(this, 0x0002, 2, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Available", 2), 0));
            AddSetting(new BlockElementBitfield(this, 0x0002, 3, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Available", 3), 0));
            AddSetting(new BlockElementBitfield(this, 0x0002, 4, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Available", 4), 0));
            AddSetting(new BlockElementBitfield(this, 0x0002, 5, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Available", 5), 0));
            AddSetting(new BlockElementBitfield(this, 0x0002, 6, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Available", 6), 0));
            AddSetting(new BlockElementBitfield(this, 0x0002, 7, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Available", 7), 0));
            AddSetting(new BlockElementBitfield(this, 0x0003, 0, 1, string.Format("/Configuration/Settings/Profile/Set{0}/Available", 8), 0));
            // Bits 1 to 5 of byte 0x0003 are not registered in this block; the charger and
            // extended availability flags take its two top bits.
            AddSetting(new BlockElementBitfield(this, 0x0003, 6, 1, "/Configuration/Settings/Profile/Charger/Available", 0));
            AddSetting(new BlockElementBitfield(this, 0x0003, 7, 1, "/Configuration/Settings/Profile/Extended/Available", 0));
        }
    }
}
