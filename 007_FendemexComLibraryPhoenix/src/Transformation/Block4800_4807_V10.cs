/*
 * Lays out a 24-byte network set for blocks 0x4800 to 0x4807, passed to the base with 10. It has
 * no baudrate, data inverse, EOM or separator entries. Byte 0x16 holds only the CPU flag at
 * position 0 and the TTS flag at position 3, and byte 0x17 holds antenna tuning. The class
 * overrides no Relation, so the separator and baudrate checks of the other set layouts do not run
 * here.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block4800_4807_V10 : Block
    {
        public Block4800_4807_V10()
            : base(0x4800, 0x4807, 10, 24)
        {
            AddSetting(new BlockElementString(this, 0, 0x10, "/Configuration/Settings/Radio/Network/Set{0}/Name", string.Empty));
            AddSetting(new BlockElementBinary(this, 0x10, 6, "/Configuration/Settings/Radio/Network/Set{0}/Pll", 0x00));
            AddSetting(new BlockElementBitfield(this, 0x16, 0, 1, "/Configuration/Settings/Radio/Network/Set{0}/ClockTuning/CPU", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementBitfield(this, 0x16, 3, 1, "/Configuration/Settings/Radio/Network/Set{0}/ClockTuning/TTS", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementUInt8(this, 0x17, "/Configuration/Settings/Radio/Network/Set{0}/AntennaTuning", 0x80));
            AddCapability("/Configuration/Capabilities/Radio/Network/ScannerType", 0);
        }
    }
}
