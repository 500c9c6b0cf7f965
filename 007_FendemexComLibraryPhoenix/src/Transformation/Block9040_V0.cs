/*
 * Declares version 0 of block 0x9040, two bytes holding one big-endian 16-bit confirmation timeout
 * that defaults to 300.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    class Block9040_V0 : Block
    {
        public Block9040_V0()
            : base(0x9040, 0, 2)
        {
            // Add all settings
            AddSetting(new BlockElementUInt16(this, 0, ByteOrder.BigEndian, "/Configuration/Settings/Feedback/Messaging/Confirmation/Timeout", 300));
        }
 	}
}
