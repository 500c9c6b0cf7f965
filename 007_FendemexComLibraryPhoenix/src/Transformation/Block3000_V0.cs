/*
 * Version 0 of block 0x3000 holds two bytes of language settings: the selected language index in
 * byte 0 and eight availability flags in byte 1. A capability marks the availability list as not
 * protected, and Relation ties the selection to those flags.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Plausibility;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block3000_V0 : Block
	{
		public Block3000_V0()
			: base(0x3000, 0, 2)
		{
			// Default index 0 points at Index0, the only language flagged available by default.
			AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/Language/Selected", 0x00));

			// Bit n of byte 1 is the Available flag for language n; the eight entries below cover
			// bits 0 to 7 and fill the byte.
			AddSetting(
				new BlockElementBitfield(
					this, 1, 0, 1,
					String.Format("/Configuration/Settings/Language/Available/Index{0}", 0),
					0x01
				)
			);

			AddSetting(
				new BlockElementBitfield(
					this, 1, 1, 1,
					String.Format("/Configuration/Settings/Language/Available/Index{0}", 1),
					0x00
				)
			);

			AddSetting(
				new BlockElementBitfield(
					this, 1, 2, 1,
					String.Format("/Configuration/Settings/Language/Available/Index{0}", 2),
					0x00
				)
			);

			AddSetting(
				new BlockElementBitfield(
					this, 1, 3, 1,
					String.Format("/Configuration/Settings/Language/Available/Index{0}", 3),
					0x00
				)
			);

			AddSetting(
				new BlockElementBitfield(
					this, 1, 4, 1,
					String.Format("/Configuration/Settings/Language/Available/Index{0}", 4),
					0x00
				)
			);

			AddSetting(
				new BlockElementBitfield(
					this, 1, 5, 1,
					String.Format("/Configuration/Settings/Language/Available/Index{0}", 5),
					0x00
				)
			);

			AddSetting(
				new BlockElementBitfield(
					this, 1, 6, 1,
					String.Format("/Configuration/Settings/Language/Available/Index{0}", 6),
					0x00
				)
			);

			AddSetting(
				new BlockElementBitfield(
					this, 1, 7, 1,
					String.Format("/Configuration/Settings/Language/Available/Index{0}", 7),
					0x00
				)
			);

			AddCapability("/Configuration/Capabilities/Language/Available/Protected", false);
		}

		/// <summary>
		/// Same BlockRelation.IndexedReference check as the battery selection in block 0x2C01, but
		/// classified as an error instead of a warning.
		/// </summary>
		protected override void Relation(Fendemex.ComLibrary.Phoenix.Settings.Configuration configuration, Fendemex.ComLibrary.Phoenix.Data.StorageBlockDefinition storageDefinition, Fendemex.ComLibrary.Phoenix.Plausibility.Report report)
		{
			BlockRelation.IndexedReference(configuration, report, Classification.Error, "/Configuration/Settings/Language/Selected", "/Configuration/Settings/Language/Available/Index{0}");
		}
	}
}
