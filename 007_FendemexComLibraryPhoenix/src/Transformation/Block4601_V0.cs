/*
 * Lays out a 6-byte block, passed to the base as 0x4601 and 0, as two RSSI calibration points,
 * upper first and then lower. Each point is a dBm byte followed by a big-endian unsigned 16-bit mV
 * value, filling offsets 0x00–0x02 and 0x03–0x05.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block4601_V0 : Block
    {
        public Block4601_V0()
            : base(0x4601, 0, 0x06)
        {
            AddSetting(new BlockElementUInt8(this, 0x00, "/Configuration/Settings/Radio/RSSICalibration/Upper/dBm", 0xFF));
            AddSetting(new BlockElementUInt16(this, 0x01, ByteOrder.BigEndian, "/Configuration/Settings/Radio/RSSICalibration/Upper/mV", 0x00));
            AddSetting(new BlockElementUInt8(this, 0x03, "/Configuration/Settings/Radio/RSSICalibration/Lower/dBm", 0xFF));
            AddSetting(new BlockElementUInt16(this, 0x04, ByteOrder.BigEndian, "/Configuration/Settings/Radio/RSSICalibration/Lower/mV", 0x00));
        }
    }
}
