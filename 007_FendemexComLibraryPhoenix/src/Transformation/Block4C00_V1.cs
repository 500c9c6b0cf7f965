/*
 * Version 1 of the analog decoder block 0x4C00 grows to 16 bytes by splitting the squelch
 * thresholds into one pair for 25 kHz and one for 12 kHz channel spacing. Each pair is followed by
 * a big-endian filter pass frequency limited to 1000 to 5000. The first eight bytes keep the
 * version 0 layout except for the squelch paths. Relation applies the lower-not-above-upper
 * squelch check to each spacing on its own.
 */
using System.Xml.Serialization;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	class Block4C00_V1 : Block
	{
		public Block4C00_V1()
			: base(0x4C00, 1, 16)
		{
			AddSetting(new BlockElementUInt8(this, 0x00, "/Configuration/Settings/Analog/Decoder/Modulation", (byte)0, (byte)0, (byte)1));
			AddSetting(new BlockElementUInt8(this, 0x01, "/Configuration/Settings/Analog/Decoder/MultiChannel/Behaviour", (byte)0, (byte)0, (byte)1));
			AddSetting(new BlockElementUInt8(this, 0x02, "/Configuration/Settings/Analog/Decoder/Call/Termination", (byte)2, (byte)0, (byte)2));
			AddSetting(new BlockElementUInt16(this, 0x03, ByteOrder.BigEndian, "/Configuration/Settings/Analog/Decoder/Call/Duration", (ushort)30, (ushort)1, (ushort)300));
			AddSetting(new BlockElementUInt16(this, 0x05, ByteOrder.BigEndian, "/Configuration/Settings/Analog/Decoder/Call/SquelchTimeout", (ushort)30, (ushort)0, (ushort)300));
			AddSetting(new BlockElementUInt8(this, 0x07, "/Configuration/Settings/Analog/Decoder/Call/SquelchDelayed", (byte)0, (byte)0, (byte)1));
			AddSetting(new BlockElementUInt8(this, 0x08, "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Lower", (byte)0x5a, (byte)0, (byte)255));
			AddSetting(new BlockElementUInt8(this, 0x09, "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Upper", (byte)0x6e, (byte)0, (byte)255));
			// Filter pass frequency defaults differ by spacing: 3000 for 25 kHz and 2500 for 12
			// kHz.
			AddSetting(new BlockElementUInt16(this, 0x0A, ByteOrder.BigEndian, "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/FilterPassFrequency", (ushort)3000, (ushort)1000, (ushort)5000));
			AddSetting(new BlockElementUInt8(this, 0x0C, "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Lower", (byte)0x5a, (byte)0, (byte)255));
			AddSetting(new BlockElementUInt8(this, 0x0D, "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Upper", (byte)0x6e, (byte)0, (byte)255));
			AddSetting(new BlockElementUInt16(this, 0x0E, ByteOrder.BigEndian, "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/FilterPassFrequency", (ushort)2500, (ushort)1000, (ushort)5000));
		}
		protected override void Relation(Settings.Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			// Both pairs reuse these variables, so the reads for the 12 kHz pair overwrite the 25
			// kHz values.
			byte squelchLower, squelchUpper;
			if (configuration.GetByte("/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Lower", out squelchLower) == null &&
				configuration.GetByte("/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Upper", out squelchUpper) == null)
			{
				// Example: lower 0x70 and upper 0x6E give 112 > 110. The 25 kHz lower is reported
				// against 0 to 110 and the upper against 112 to 255.
				if (squelchLower > squelchUpper)
				{
					report.Add(new OutOfRangeIssue(Classification.Warning, "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Lower", new[] { 0, squelchUpper }, squelchLower));
					report.Add(new OutOfRangeIssue(Classification.Warning, "/Configuration/Settings/Analog/Decoder/ChannelSpacing25kHz/Squelch/Upper", new[] { squelchLower, 255 }, squelchUpper));
				}
			}

			// The 12 kHz pair is checked whatever the outcome of the 25 kHz check, so one block
			// can add up to four warnings.
			if (configuration.GetByte("/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Lower", out squelchLower) == null &&
				configuration.GetByte("/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Upper", out squelchUpper) == null)
			{
				// Equal values pass, and the defaults 0x5A and 0x6E are already in order.
				if (squelchLower > squelchUpper)
				{
					report.Add(new OutOfRangeIssue(Classification.Warning, "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Lower", new[] { 0, squelchUpper }, squelchLower));
					report.Add(new OutOfRangeIssue(Classification.Warning, "/Configuration/Settings/Analog/Decoder/ChannelSpacing12kHz/Squelch/Upper", new[] { squelchLower, 255 }, squelchUpper));
				}
			}
		}
	}
}
