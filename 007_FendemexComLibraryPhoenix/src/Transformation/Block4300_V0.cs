/*
 * Defines block type 0x4300 version 0 as five bytes of RSSI calibration. Two big-endian 16-bit
 * values cover positions 0–1 and 2–3, and a one-byte count sits at position 4.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4300_V0 : Block
	{
		public Block4300_V0()
			: base(blockType: 0x4300u, version: 0x0, size: 5)
		{
			AddSetting(new BlockElementUInt16(this, 0u, ByteOrder.BigEndian, "/Configuration/Settings/Radio/RSSICalibration/EnterMode3", 600));
			AddSetting(new BlockElementUInt16(this, 2u, ByteOrder.BigEndian, "/Configuration/Settings/Radio/RSSICalibration/LeaveMode3", 700));
			// This is the last byte of the block: 2 + 2 + 1 gives the size of 5.
			AddSetting(new BlockElementUInt8(this, 4u, "/Configuration/Settings/Radio/RSSICalibration/Count", 5, 1, 255));
		}
	}
}
