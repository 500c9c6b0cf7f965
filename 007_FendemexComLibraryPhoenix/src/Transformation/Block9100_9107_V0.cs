/*
 * Describes blocks 0x9100 to 0x9107, version 0, each 48 bytes: a 32-byte binary payload with 0xFF
 * as its default, then a 16-byte name.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    class Block9100_9107_V0 : Block
    {
        public Block9100_9107_V0()
            : base(0x9100, 0x9107, 0x00, 32 + 16)
        {
            // Add all settings
            AddSetting(new BlockElementBinary(this, 0, 32, "/Configuration/Settings/Feedback/Payload/Set{0}/Data", 0xFF));
            AddSetting(new BlockElementString(this, 32, 16, "/Configuration/Settings/Feedback/Payload/Set{0}/Name", string.Empty));
        }
    }
}
