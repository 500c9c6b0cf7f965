/*
 * Version 0 of block 0x2C01 describes battery types in 77 bytes: a 9-byte header with four
 * big-endian thresholds and the selection bits, then four 17-byte battery sets starting at bytes
 * 9, 26, 43 and 60. The overridden Relation adds one cross-setting check between the selected
 * index and the per-set availability flags.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block2C01_V0 : Block
	{
		public Block2C01_V0()
			: base(0x2C01, 0, 77)
		{
			// Hex defaults in decimal: Vminstartup 1240, Vchargeabort 1600, Vwarn for disposable
			// AA 1150 and for rechargeable AA 1190.
			AddSetting(
				new BlockElementUInt16(
					this,
					0,
					ByteOrder.BigEndian,
					@"/Configuration/Settings/Power/Vminstartup",
					0x04D8
				)
			);

			AddSetting(
				new BlockElementUInt16(
					this,
					2,
					ByteOrder.BigEndian,
					@"/Configuration/Settings/Power/Vchargeabort",
					0x0640
				)
			);

			AddSetting(
				new BlockElementUInt16(
					this,
					4,
					ByteOrder.BigEndian,
					@"/Configuration/Settings/Power/Vwarn/AAdisposable",
					0x047E
				)
			);

			AddSetting(
				new BlockElementUInt16(
					this,
					6,
					ByteOrder.BigEndian,
					@"/Configuration/Settings/Power/Vwarn/AArechargeable",
					0x04A6
				)
			);

			// Bits 0 and 1 of byte 8 hold the selected set, a 2-bit field with values 0 to 3, one
			// for each of the four sets below; bit 2 of the same byte is the selection flag.
			AddSetting(
				new BlockElementBitfield(this, 8, 0, 2, "/Configuration/Settings/Power/Selected", 0x00)
			);

			AddSetting(
				new BlockElementBitfield(this, 8, 2, 1, "/Configuration/Settings/MMI/Battery/SelectionAvailable", 0x00)
			);

			// Set 0 spans bytes 9 to 25: a flag byte with Available in bit 0 and Type in bit 1, a
			// 10-byte description at 10, then Qmax, Vmax and SelfDischarge as big-endian 16-bit
			// values at 20, 22 and 24.
			AddSetting(
				new BlockElementBitfield(this, 9, 0, 1, Block.Path(@"/Configuration/Settings/Power/Set{0}/Available", 0), 0x01)
			);

			AddSetting(
				new BlockElementBitfield(this, 9, 1, 1, Block.Path(@"/Configuration/Settings/Power/Set{0}/Type", 0), 0x00)
			);

			AddSetting(
				new BlockElementString(this, 10, 10, Block.Path(@"/Configuration/Settings/Power/Set{0}/Description", 0), "Alkaline")
			);

			AddSetting(
				new BlockElementUInt16(this, 20, ByteOrder.BigEndian, Block.Path(@"/Configuration/Settings/Power/Set{0}/Qmax", 0), 2000)
			);
			AddSetting(
				new BlockElementUInt16(this, 22, ByteOrder.BigEndian, Block.Path(@"/Configuration/Settings/Power/Set{0}/Vmax", 0), 1460)
			);

			AddSetting(
				new BlockElementUInt16(this, 24, ByteOrder.BigEndian, Block.Path(@"/Configuration/Settings/Power/Set{0}/SelfDischarge", 0), 0)
			);

			// Each further set starts 17 bytes later (9 + 17n) with the same relative field
			// offsets; set 1 begins at 26, so its description is at 27 and its Qmax at 37.
			AddSetting(
				new BlockElementBitfield(this, 26, 0, 1, Block.Path(@"/Configuration/Settings/Power/Set{0}/Available", 1), 0x01)
			);

			AddSetting(
				new BlockElementBitfield(this, 26, 1, 1, Block.Path(@"/Configuration/Settings/Power/Set{0}/Type", 1), 0x01)
			);

			AddSetting(
				new BlockElementString(this, 27, 10, Block.Path(@"/Configuration/Settings/Power/Set{0}/Description", 1), "eneloop")
			);

			AddSetting(
				new BlockElementUInt16(this, 37, ByteOrder.BigEndian, Block.Path(@"/Configuration/Settings/Power/Set{0}/Qmax", 1), 2000)
			);

			AddSetting(
				new BlockElementUInt16(this, 39, ByteOrder.BigEndian, Block.Path(@"/Configuration/Settings/Power/Set{0}/Vmax", 1), 1350)
			);

			AddSetting(
				new BlockElementUInt16(this, 41, ByteOrder.BigEndian, Block.Path(@"/Configuration/Settings/Power/Set{0}/SelfDischarge", 1), 30)
			);

			AddSetting(
				new BlockElementBitfield(this, 43, 0, 1, Block.Path(@"/Configuration/Settings/Power/Set{0}/Available", 2), 0x01)
			);

			AddSetting(
				new BlockElementBitfield(this, 43, 1, 1, Block.Path(@"/Configuration/Settings/Power/Set{0}/Type", 2), 0x01)
			);

			AddSetting(
				new BlockElementString(this, 44, 10, Block.Path(@"/Configuration/Settings/Power/Set{0}/Description", 2), "Ni-MH")
			);

			AddSetting(
				new BlockElementUInt16(this, 54, ByteOrder.BigEndian, Block.Path(@"/Configuration/Settings/Power/Set{0}/Qmax", 2), 2500)
			);

			AddSetting(
				new BlockElementUInt16(this, 56, ByteOrder.BigEndian, Block.Path(@"/Configuration/Settings/Power/Set{0}/Vmax", 2), 1350)
			);

			AddSetting(
				new BlockElementUInt16(this, 58, ByteOrder.BigEndian, Block.Path(@"/Configuration/Settings/Power/Set{0}/SelfDischarge", 2), 520)
			);

			// Set 3, at bytes 60 to 76, ends exactly at the 77-byte size; unlike sets 0 to 2, it
			// defaults to not available.
			AddSetting(
				new BlockElementBitfield(this, 60, 0, 1, Block.Path(@"/Configuration/Settings/Power/Set{0}/Available", 3), 0x00)
			);

			AddSetting(
				new BlockElementBitfield(this, 60, 1, 1, Block.Path(@"/Configuration/Settings/Power/Set{0}/Type", 3), 0x00)
			);

			AddSetting(
				new BlockElementString(this, 61, 10, Block.Path(@"/Configuration/Settings/Power/Set{0}/Description", 3), "Custom")
			);

			AddSetting(
				new BlockElementUInt16(this, 71, ByteOrder.BigEndian, Block.Path(@"/Configuration/Settings/Power/Set{0}/Qmax", 3), 2000)
			);

			AddSetting(
				new BlockElementUInt16(this, 73, ByteOrder.BigEndian, Block.Path(@"/Configuration/Settings/Power/Set{0}/Vmax", 3), 1460)
			);

			AddSetting(
				new BlockElementUInt16(this, 75, ByteOrder.BigEndian, Block.Path(@"/Configuration/Settings/Power/Set{0}/SelfDischarge", 3), 0)
			);
		}

		/// <summary>
		/// Links the selected set index to the Available flag pattern through
		/// BlockRelation.IndexedReference, with findings classified as warnings in the report;
		/// block 0x3000 runs the same check at error level.
		/// </summary>
		protected override void Relation(Fendemex.ComLibrary.Phoenix.Settings.Configuration configuration, Fendemex.ComLibrary.Phoenix.Data.StorageBlockDefinition storageDefinition, Fendemex.ComLibrary.Phoenix.Plausibility.Report report)
		{
			BlockRelation.IndexedReference(configuration, report, Classification.Warning, "/Configuration/Settings/Power/Selected", "/Configuration/Settings/Power/Set{0}/Available");
		}
	}
}
