/*
 * Maps the 10-byte version 0 analog decoder block 0x4C00 to single configuration settings.
 * Relation warns when the squelch lower threshold exceeds the upper one.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	class Block4C00_V0 : Block
	{
		public Block4C00_V0() : base(0x4C00, 0, 10)
		{
			AddSetting(new BlockElementUInt8(this, 0x00, "/Configuration/Settings/Analog/Decoder/Modulation", (byte)0, (byte)0, (byte)1));
			AddSetting(new BlockElementUInt8(this, 0x01, "/Configuration/Settings/Analog/Decoder/MultiChannel/Behaviour", (byte)0, (byte)0, (byte)1));
			AddSetting(new BlockElementUInt8(this, 0x02, "/Configuration/Settings/Analog/Decoder/Call/Termination", (byte)2, (byte)0, (byte)2));
			// 16-bit values are big-endian and take two bytes each, so duration sits at 0x03 to
			// 0x04 and squelch timeout at 0x05 to 0x06.
			AddSetting(new BlockElementUInt16(this, 0x03, ByteOrder.BigEndian, "/Configuration/Settings/Analog/Decoder/Call/Duration", (ushort)30, (ushort)1, (ushort)300));
			AddSetting(new BlockElementUInt16(this, 0x05, ByteOrder.BigEndian, "/Configuration/Settings/Analog/Decoder/Call/SquelchTimeout", (ushort)30, (ushort)0, (ushort)300));
			AddSetting(new BlockElementUInt8(this, 0x07, "/Configuration/Settings/Analog/Decoder/Call/SquelchDelayed", (byte)0, (byte)0, (byte)1));

			AddSetting(new BlockElementUInt8(this, 0x08, "/Configuration/Settings/Analog/Decoder/Squelch/Lower", (byte)123, (byte)0, (byte)255));
			AddSetting(new BlockElementUInt8(this, 0x09, "/Configuration/Settings/Analog/Decoder/Squelch/Upper", (byte)133, (byte)0, (byte)255));
		}

		protected override void Relation(Settings.Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			byte squelchLower, squelchUpper;
			// Both reads must return null, which is taken as success. If either fails, no check is
			// made.
			if (configuration.GetByte("/Configuration/Settings/Analog/Decoder/Squelch/Lower", out squelchLower) == null &&
				configuration.GetByte("/Configuration/Settings/Analog/Decoder/Squelch/Upper", out squelchUpper) == null)
			{
				// Equal thresholds pass, and only a strictly greater lower value is flagged.
				if (squelchLower > squelchUpper)
				{
					// Both thresholds get a warning, each with a range bounded by the other value.
					// Example: lower 140 with upper 133 reports the lower outside 0 to 133 and the
					// upper outside 140 to 255.
					report.Add(new OutOfRangeIssue(Classification.Warning, "/Configuration/Settings/Analog/Decoder/Squelch/Lower", new[] { 0, squelchUpper }, squelchLower));
					report.Add(new OutOfRangeIssue(Classification.Warning, "/Configuration/Settings/Analog/Decoder/Squelch/Upper", new[] { squelchLower, 255 }, squelchUpper));
				}
			}
		}
	}
}
