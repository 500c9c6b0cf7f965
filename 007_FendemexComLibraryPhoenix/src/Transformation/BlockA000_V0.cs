/*
 * Lays out the 6-byte acceleration block as three big-endian 16-bit calibration values for X, Y
 * and Z at offsets 0, 2 and 4, each defaulting to 0.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockA000_V0 : Block
    {
        public BlockA000_V0()
            : base(DataBlockId.Acceleration, 0, 6)
        {
            // Big-endian puts the high byte first, so bytes 0x01 0x00 read as 256.
            AddSetting(new BlockElementUInt16(this, 0, ByteOrder.BigEndian, "/Configuration/Settings/Acceleration/Calibration/X", 0));
            AddSetting(new BlockElementUInt16(this, 2, ByteOrder.BigEndian, "/Configuration/Settings/Acceleration/Calibration/Y", 0));
            AddSetting(new BlockElementUInt16(this, 4, ByteOrder.BigEndian, "/Configuration/Settings/Acceleration/Calibration/Z", 0));
        }
    }
}
