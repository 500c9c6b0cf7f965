/*
 * Version 1 of block 0x2C00 shrinks the power record to 28 bytes: the description plus six
 * big-endian 16-bit thresholds, without the factor, flag and timing bytes of version 0.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block2C00_V1 : Block
	{
		public Block2C00_V1()
			: base(0x2C00, 1, 28)
		{
			AddSetting(
				new BlockElementString(this, 0, 0x10, @"/Configuration/Settings/Power/BatteryDescription", "")
			);

			AddSetting(
				new BlockElementUInt16(
					this,
					16,
					ByteOrder.BigEndian,
					@"/Configuration/Settings/Power/Vminoff",
					3300
				)
			);

			// Vminon moves to byte 18 and Vpowersave to byte 22, swapped against version 0, so
			// offsets from one version can't be reused for the other.
			AddSetting(
				new BlockElementUInt16(
					this,
					18,
					ByteOrder.BigEndian,
					@"/Configuration/Settings/Power/Vminon",
					3700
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
					@"/Configuration/Settings/Power/Vpowersave",
					3550
				)
			);

			AddSetting(
				new BlockElementUInt16(
					this,
					24,
					ByteOrder.BigEndian,
					@"/Configuration/Settings/Power/Vmax",
					4050
				)
			);

			// Added in this version at bytes 26 and 27; 0x0E01 is 3585.
			AddSetting(
				new BlockElementUInt16(
					this,
					26,
					ByteOrder.BigEndian,
					@"/Configuration/Settings/Power/Vmin",
					0x0E01
				)
			);
		}
	}
}
