/*
 * Lays out the 27-byte PSW settings block. It holds major and minor version bytes, a 20-byte hash,
 * a failed-authentication counter, next-allowed-login day, month and year bytes, and an enhanced
 * protection byte at offset 26.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockE100_V0 : Block
    {
        public BlockE100_V0()
            : base(DataBlockId.PswSettings, 0, 27)
        {
            AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/PSW/Version/Major", 0xFF));
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/PSW/Version/Minor", 0xFF));
            // The single init byte is repeated over all 20 bytes, so the default hash is twenty
            // 0x00 bytes.
            AddSetting(new BlockElementBinary(this, 2, 20, "/Configuration/Settings/PSW/Authentification/Hash", 0x00));
            AddSetting(new BlockElementUInt8(this, 22, "/Configuration/Settings/PSW/Authentification/FailedAuthCount", 0xFF));
            AddSetting(new BlockElementUInt8(this, 23, "/Configuration/Settings/PSW/Authentification/NextAllowedLogin/Day", 0xFF));
            AddSetting(new BlockElementUInt8(this, 24, "/Configuration/Settings/PSW/Authentification/NextAllowedLogin/Month", 0xFF));
            AddSetting(new BlockElementUInt8(this, 25, "/Configuration/Settings/PSW/Authentification/NextAllowedLogin/Year", 0xFF));
            // This byte defaults to 0xFE, unlike the other single bytes here, which default to
            // 0xFF.
            AddSetting(new BlockElementUInt8(this, 26, "/Configuration/Settings/PSW/Authentification/EnhancedProtection", 0xFE));
        }
    }
}
