/*
 * Lays out a 0x20-byte block, passed to the base as 0x4600 and 0, as two 16-byte binary entries:
 * temperature at 0x00 and correction at 0x10.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block4600_V0 : Block
    {
        public Block4600_V0()
            : base(0x4600, 0, 0x20)
        {
            AddSetting(new BlockElementBinary(this, 0x00, 16, "/Configuration/Settings/Radio/TemperaturCompensation/Temperature", 0xFF));
            AddSetting(new BlockElementBinary(this, 0x10, 16, "/Configuration/Settings/Radio/TemperaturCompensation/Correction", 0xFF));
        }
    }
}
