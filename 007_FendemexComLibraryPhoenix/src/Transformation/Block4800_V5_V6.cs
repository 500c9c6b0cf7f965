/*
 * Maps the network set blocks 0x4800 to 0x4807 in two layouts, versions 5 and 6. Each maps byte
 * offsets to per-set configuration paths, with {0} filled by the set index. Both versions run the
 * same Relation checks once values are in the configuration. One check warns when the POCSAG-plus
 * separator contains the end-of-message character. The other raises an error when the shared
 * POCSAG decoder modulation is 1 while an in-use set has a baud rate other than 1.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	/// <summary>
	/// Version 5 layout of 28 bytes, ending with the one-byte antenna tuning at offset 27.
	/// </summary>
	class Block4800_4807_V5 : Block
	{
		public Block4800_4807_V5()
			: base(0x4800, 0x4807, 5, 28)
		{
            AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Radio/Network/Set{0}/Name", string.Empty));
			AddSetting(new BlockElementBinary(this, 16, 6, "/Configuration/Settings/Radio/Network/Set{0}/Pll", 0));
			// Byte 22 holds three bitfields at bit positions 0, 1 and 3, with widths 1, 2 and 1,
			// so widening one of them would overlap its neighbour.
			AddSetting(new BlockElementBitfield(this, 22, 0, 1, "/Configuration/Settings/Radio/Network/Set{0}/ClockTuning/CPU", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 22, 1, 2, "/Configuration/Settings/Radio/Network/Set{0}/Baudrate", 0, 0, 2));
			AddSetting(new BlockElementBitfield(this, 22, 3, 1, "/Configuration/Settings/Radio/Network/Set{0}/ClockTuning/TTS", 0, 0, 1));
			AddSetting(new BlockElementUInt8(this, 23, "/Configuration/Settings/Radio/Network/Set{0}/EomCharacter", 0xFF, new byte[] { 0, 127, 255, 255 }));
			AddSetting(new BlockElementBinary(this, 24, 3, "/Configuration/Settings/Radio/Network/Set{0}/PocsagPlusSeparator", 0));
			AddSetting(new BlockElementUInt8(this, 27, "/Configuration/Settings/Radio/Network/Set{0}/AntennaTuning", 0x80));
			AddCapability("/Configuration/Capabilities/Radio/Network/ScannerType", ScannerType.Scan48048252);
		}
		/// <summary>
		/// RelativeIndex selects which Set{n} the per-set paths refer to, so each stored block
		/// reports on its own set.
		/// </summary>
		protected override void Relation(Settings.Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			int relativeIndex = RelativeIndex(storageDefinition);
			string pocsagPlusSeparatorPath = Path("/Configuration/Settings/Radio/Network/Set{0}/PocsagPlusSeparator", relativeIndex);
			string eomCharacterPath = Path("/Configuration/Settings/Radio/Network/Set{0}/EomCharacter", relativeIndex);
			byte[] pocsagPlusSeparator;
			byte eomCharacter;
			// Each getter's null return is treated as a successful read. Because of the &&, the
			// comparison only runs when both reads succeed. An end-of-message value of 0xFF, which
			// is also its default, skips the scan.
			if (configuration.GetBinary(pocsagPlusSeparatorPath, out pocsagPlusSeparator) == null && configuration.GetByte(eomCharacterPath, out eomCharacter) == null && eomCharacter != 0xFF)
			{
				// Example: separator {0x2C, 0x0A, 0x00} with end-of-message 0x0A matches on the
				// second byte and adds one warning. The break keeps it to one warning per set even
				// when several bytes match.
				foreach (byte separatorCharacter in pocsagPlusSeparator)
				{
					if (separatorCharacter == eomCharacter)
					{
						report.Add(new UnspecifiedIssue(Classification.Warning, pocsagPlusSeparatorPath));
						break;
					}
				}
			}

			byte modulation;
			// Modulation comes from a decoder path shared by all sets, so a value of 1 makes every
			// set block run the baud rate check on its own set.
			if (configuration.GetByte("/Configuration/Settings/Pocsag/Decoder/Modulation", out modulation) == null && modulation == 1)
			{
				string baudratePath = String.Format("/Configuration/Settings/Radio/Network/Set{0}/Baudrate", relativeIndex);
				string namePath = String.Format("/Configuration/Settings/Radio/Network/Set{0}/Name", relativeIndex);
				string frequencyPath = String.Format("/Configuration/Settings/Radio/Network/Set{0}/Frequency", relativeIndex);
				byte baudrate;
				if (configuration.GetByte(baudratePath, out baudrate) == null && baudrate != 1)
				{
					string name;
					uint frequency;
					// A set counts as in use when it has a non-empty name or a frequency above
					// zero. Frequency is only read when the name is empty or unreadable, so a set
					// with an empty name and zero frequency is never reported.
					if ((configuration.GetString(namePath, out name) == null && !string.IsNullOrEmpty(name)) ||
						(configuration.GetUInt32(frequencyPath, out frequency) == null && frequency > 0))
					{
						// The error names the baud rate path, the modulation path it conflicts
						// with, and the baud rate value found.
						report.Add(new NotSupportedIssue(Classification.Error, baudratePath, "/Configuration/Settings/Pocsag/Decoder/Modulation", baudrate));
					}
				}
			}
		}
	}

	/// <summary>
	/// Version 6 layout of 25 bytes. A big-endian 32-bit frequency sits at offsets 16 to 19, and
	/// byte 20 carries only the baud rate bitfield.
	/// </summary>
	class Block4800_4807_V6 : Block
	{
		public Block4800_4807_V6()
			: base(0x4800, 0x4807, 6, 25)
		{
            AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Radio/Network/Set{0}/Name", string.Empty));
			AddSetting(new BlockElementUInt32(this, 16, ByteOrder.BigEndian, "/Configuration/Settings/Radio/Network/Set{0}/Frequency", 0));
			AddSetting(new BlockElementBitfield(this, 20, 1, 2, "/Configuration/Settings/Radio/Network/Set{0}/Baudrate", 0, 0, 2));
			AddSetting(new BlockElementUInt8(this, 21, "/Configuration/Settings/Radio/Network/Set{0}/EomCharacter", 0xFF, new byte[] { 0, 127, 255, 255 }));
			AddSetting(new BlockElementBinary(this, 22, 3, "/Configuration/Settings/Radio/Network/Set{0}/PocsagPlusSeparator", 0));
			AddCapability("/Configuration/Capabilities/Radio/Network/ScannerType", ScannerType.Scan48048252);
		}
		/// <summary>
		/// Same two checks as version 5, over the same per-set paths.
		/// </summary>
		protected override void Relation(Settings.Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			int relativeIndex = RelativeIndex(storageDefinition);
			string pocsagPlusSeparatorPath = Path("/Configuration/Settings/Radio/Network/Set{0}/PocsagPlusSeparator", relativeIndex);
			string eomCharacterPath = Path("/Configuration/Settings/Radio/Network/Set{0}/EomCharacter", relativeIndex);
			byte[] pocsagPlusSeparator;
			byte eomCharacter;
			if (configuration.GetBinary(pocsagPlusSeparatorPath, out pocsagPlusSeparator) == null && configuration.GetByte(eomCharacterPath, out eomCharacter) == null && eomCharacter != 0xFF)
			{
				foreach (byte separatorCharacter in pocsagPlusSeparator)
				{
					if (separatorCharacter == eomCharacter)
					{
						report.Add(new UnspecifiedIssue(Classification.Warning, pocsagPlusSeparatorPath));
						break;
					}
				}
			}

			byte modulation;
			if (configuration.GetByte("/Configuration/Settings/Pocsag/Decoder/Modulation", out modulation) == null && modulation == 1)
			{
				string baudratePath = String.Format("/Configuration/Settings/Radio/Network/Set{0}/Baudrate", relativeIndex);
				string namePath = String.Format("/Configuration/Settings/Radio/Network/Set{0}/Name", relativeIndex);
				string frequencyPath = String.Format("/Configuration/Settings/Radio/Network/Set{0}/Frequency", relativeIndex);
				byte baudrate;
				if (configuration.GetByte(baudratePath, out baudrate) == null && baudrate != 1)
				{
					string name;
					uint frequency;
					if ((configuration.GetString(namePath, out name) == null && !string.IsNullOrEmpty(name)) ||
						(configuration.GetUInt32(frequencyPath, out frequency) == null && frequency > 0))
					{
						report.Add(new NotSupportedIssue(Classification.Error, baudratePath, "/Configuration/Settings/Pocsag/Decoder/Modulation", baudrate));
					}
				}
			}
		}
	}
}
