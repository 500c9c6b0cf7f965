/*
 * Maps each block from 0x9090 to 0x9097, version 0, onto a 177-byte feedback connection record (9
 * + 2 * 84) that holds a GPRS group and an SMS group side by side. Every setting is registered
 * once in the constructor with a fixed byte offset and, for strings, a fixed width, and each path
 * carries a {0} placeholder for the set. The fields follow one another without gaps, so the offset
 * of each is the previous offset plus the previous width.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    class Block9090_9097_V0 : Block
    {
        public Block9090_9097_V0()
            : base(0x9090, 0x9097, 0x00, 9 + 2 * 84)
        {
            // Add all settings
            AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Feedback/Connection/Set{0}/Name", string.Empty));
            // APN starts right after the 16-byte name and is 25 bytes wide, so User begins at 16 +
            // 25 = 41.
            AddSetting(new BlockElementString(this, 16, 25, "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/APN", string.Empty));
            AddSetting(new BlockElementString(this, 41, 16, "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/User", string.Empty));
            AddSetting(new BlockElementString(this, 57, 16, "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/Password", string.Empty));
            AddSetting(new BlockElementString(this, 73, 50, "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/Host", string.Empty));
            // The port is kept as six bytes of text, not as a number.
            AddSetting(new BlockElementString(this, 123, 6, "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/Port", string.Empty));
            AddSetting(new BlockElementUInt8(this, 129, "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/KeywordType", 0));
            AddSetting(new BlockElementString(this, 130, 15, "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/KeywordText", string.Empty));
            // The SMS group starts at 145, directly after the 15-byte GPRS keyword text that
            // begins at 130.
            AddSetting(new BlockElementString(this, 145, 16, "/Configuration/Settings/Feedback/Connection/Set{0}/SMS/Number", string.Empty));
            AddSetting(new BlockElementUInt8(this, 161, "/Configuration/Settings/Feedback/Connection/Set{0}/SMS/KeywordType", 0));
            // This last field spans bytes 162 to 176, so the layout ends exactly at the declared
            // size of 177 bytes.
            AddSetting(new BlockElementString(this, 162, 15, "/Configuration/Settings/Feedback/Connection/Set{0}/SMS/KeywordText", string.Empty));
        }
    }
}
