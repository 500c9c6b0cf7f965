/*
 * Version 0 of block 0x2C02: 18 bytes, a 16-byte battery description followed by a big-endian
 * 16-bit basic warning threshold that defaults to 0.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block2C02_V0 : Block
	{
		public Block2C02_V0()
			: base(0x2C02, 0, 18)
		{
			AddSetting(
				new BlockElementString(this, 0, 0x10, @"/Configuration/Settings/Power/BatteryDescription", "")
			);

			AddSetting(
				new BlockElementUInt16(
					this,
					16,
					ByteOrder.BigEndian,
					@"/Configuration/Settings/Power/Vwarn/Basic",
					0x0
				)
			);
		}
	}
}
