/*
 * Version 0 of block 0x2C00 holds 32 bytes of power settings: a 16-byte battery description, five
 * big-endian 16-bit voltage thresholds at bytes 16 to 25, then single-byte factor, charge flag and
 * measurement timing values.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block2C00_V0 : Block
	{
		public Block2C00_V0()
			: base(0x2C00, 0, 32)
		{
			AddSetting(
				new BlockElementString(this, 0, 0x10, @"/Configuration/Settings/Power/BatteryDescription", "")
			);

			// Thresholds here run Vminoff, Vpowersave, Vwarn, Vminon, Vmax; version 1 of this
			// block stores the same paths in a different order.
			AddSetting(
				new BlockElementUInt16(
					this,
					16,
					ByteOrder.BigEndian,
					@"/Configuration/Settings/Power/Vminoff",
					3300
				)
			);

			AddSetting(
				new BlockElementUInt16(
					this,
					18,
					ByteOrder.BigEndian,
					@"/Configuration/Settings/Power/Vpowersave",
					3550
				)
			);

			AddSetting(
				new BlockElementUInt16(
					this,
					20,
					ByteOrder.BigEndian,
					@"/Configuration/Settings/Power/Vwarn/LithiumPolymer",
					3600
				)
			);

			AddSetting(
				new BlockElementUInt16(
					this,
					22,
					ByteOrder.BigEndian,
					@"/Configuration/Settings/Power/Vminon",
					3700
				)
			);

			AddSetting(
				new BlockElementUInt16(
					this,
					24,
					ByteOrder.BigEndian,
					@"/Configuration/Settings/Power/Vmax",
					4300
				)
			);

			AddSetting(
				new BlockElementUInt8(
					this,
					26,
					"/Configuration/Settings/Power/VoltageFactor",
					156
				)
			);

			// Bit 0 of byte 27 is the only bit mapped in that byte.
			AddSetting(
				new BlockElementBitfield(this, 27, 0, 1, "/Configuration/Settings/Power/ChargeControl/Enable", 0x00)
			);

			AddSetting(
				new BlockElementUInt8(
					this,
					28,
					"/Configuration/Settings/Power/MeasureIntervalOn",
					0x01,
					0x01,
					0xFF
				)
			);

			// Both intervals pass 1 as the lower bound, so 0 lies outside their range; the
			// defaults are 1 for on and 10 for off.
			AddSetting(
				new BlockElementUInt8(
					this,
					29,
					"/Configuration/Settings/Power/MeasureIntervalOff",
					10,
					0x01,
					0xFF
				)
			);

			AddSetting(
				new BlockElementUInt8(
					this,
					30,
					"/Configuration/Settings/Power/MeasureStartupDelay",
					3
				)
			);

			AddSetting(
				new BlockElementUInt8(
					this,
					31,
					"/Configuration/Settings/Power/MeasureIntervalAfterReset",
					10
				)
			);
		}
	}
}
