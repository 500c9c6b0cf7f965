/*
 * Maps the two-byte block to one big-endian calibration value, with default 0 and range 0 to 1500.
 */
using Fendemex.ComLibrary.Phoenix.Data;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block4C01_V0 : Block
    {
        public Block4C01_V0()
            : base(0x4C01, 0, 2)
        {           
      this.AddSetting(new BlockElementUInt16(this, 0, ByteOrder.BigEndian, "/Configuration/Settings/Analog/Volume/Calibration", 0, 0, 1500));
        }
    }
}
