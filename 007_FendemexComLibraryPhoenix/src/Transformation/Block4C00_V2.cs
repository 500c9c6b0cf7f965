/*
 * Version 2 of the analog decoder block 0x4C00 keeps the version 1 layout and adds a priority scan
 * interval byte at 0x10, making 17 bytes. Offsets 0x00 to 0x0F map modulation, call handling, and
 * the per-spacing squelch and filter settings. Relation checks that the lower squelch threshold
 * does not exceed the upper one, separately for the 25 kHz and 12 kHz spacings. Each pair that
 * fails adds two warnings.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	class Block4C00_V2 : Block
	{
		public Block4C00_V2() : base(0x4C00, 2, 17)
		{
			AddSetting(new BlockElementUInt8(this, 0x00, "/Configuration/Settings/Analog/Decoder/Modulation", (byte)0, (byte)0, (byte)1));
			AddSetting(new BlockElementUInt8(this, 0x01, "/Configuration/Settings/Analog/Decoder/MultiChannel/Behaviour", (byte)0, (byte)0, (byte)1));
			AddSetting(new BlockElementUInt8(this, 0x02, "/Configuration/Settings/Analog/Decoder/Call/Termination", (byte)2, (byte)0, (byte)2));
			AddSetting(new BlockElementUInt16(this, 0x03, ByteOrder.BigEndian, "/Configuration/Settings/Analog/Decoder/Call/Duration", (ushort)30, (ushort)1, (ushort)300));
			AddSetting(new BlockElementUInt16(this, 0x05, ByteOrder.BigEndian, "/Configuration/Settings/Analog/Decoder/Call/SquelchTimeout", (ushort)30, (ushort)0, (ushort)300));
			AddSetting(new BlockElementUInt8(this, 0x07, "/Configuration/Settings/Analog/Decoder/Call/SquelchDelayed", (byte)0, (byte)0, (byte)1));

			AddSetting(new BlockElementUInt8(this, 0x08, "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Lower", (byte)0x5a, (byte)0, (byte)255));
			AddSetting(new BlockElementUInt8(this, 0x09, "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Upper", (byte)0x6e, (byte)0, (byte)255));
			// This filter pass frequency and the 12 kHz one at 0x0E are big-endian two-byte
			// values, leaving 0x10 as the first free byte.
			AddSetting(new BlockElementUInt16(this, 0x0A, ByteOrder.BigEndian, "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/FilterPassFrequency", (ushort)3000, (ushort)1000, (ushort)5000));
			AddSetting(new BlockElementUInt8(this, 0x0C, "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Lower", (byte)0x5a, (byte)0, (byte)255));
			AddSetting(new BlockElementUInt8(this, 0x0D, "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Upper", (byte)0x6e, (byte)0, (byte)255));
			AddSetting(new BlockElementUInt16(this, 0x0E, ByteOrder.BigEndian, "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/FilterPassFrequency", (ushort)2500, (ushort)1000, (ushort)5000));
			// Priority scan interval accepts the full byte range and defaults to 5.
			AddSetting(new BlockElementUInt8(this, 0x10, "/Configuration/Settings/Analog/Decoder/PriorityScanInterval", (byte)5, (byte)0, (byte)255));
		}

		protected override void Relation(Settings.Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			byte squelchLower, squelchUpper;
			// Both reads must return null, taken as success. If either fails, that pair is skipped
			// without a report.
			if (configuration.GetByte("/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Lower", out squelchLower) == null &&
				configuration.GetByte("/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Upper", out squelchUpper) == null)
			{
				// Example: lower 0x6E with upper 0x5A gives 110 > 90. The lower is reported
				// against 0 to 90 and the upper against 110 to 255.
				if (squelchLower > squelchUpper)
				{
					report.Add(new OutOfRangeIssue(Classification.Warning, "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Lower", new[] { 0, squelchUpper }, squelchLower));
					report.Add(new OutOfRangeIssue(Classification.Warning, "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Upper", new[] { squelchLower, 255 }, squelchUpper));
				}
			}
			
			// The 25 kHz values are overwritten here. The 12 kHz pair is checked regardless of the
			// first outcome, so up to four warnings can result.
			if (configuration.GetByte("/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Lower", out squelchLower) == null &&
				configuration.GetByte("/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Upper", out squelchUpper) == null)
			{
				// Only a strictly greater lower threshold is flagged, and equal values pass.
				if (squelchLower > squelchUpper)
				{
					report.Add(new OutOfRangeIssue(Classification.Warning, "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Lower", new[] { 0, squelchUpper }, squelchLower));
					report.Add(new OutOfRangeIssue(Classification.Warning, "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Upper", new[] { squelchLower, 255 }, squelchUpper));
				}
			}
		}
	}
}
