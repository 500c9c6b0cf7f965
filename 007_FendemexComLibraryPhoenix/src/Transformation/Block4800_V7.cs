/*
 * Maps version 7 of block 0x4800 as a single block whose settings are bound to network set 0.
 * Relation then warns when the separator contains the end-of-message character. It also raises an
 * error when the POCSAG decoder modulation is 1 while an in-use set has a baud rate other than 1.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Plausibility;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block4800_V7 : Block
	{
		public Block4800_V7()
			: base(0x4800, 7, 21)
		{
			// Formatting with index 0 fixes each element path to Set0 instead of leaving a {0}
			// placeholder.
			AddSetting(new BlockElementString(this, 0, 16, Path("/Configuration/Settings/Radio/Network/Set{0}/Name", 0), String.Empty));
			// Here the baud rate defaults to 3 and accepts 0 to 3, where the older layouts allow 0
			// to 2.
			AddSetting(new BlockElementBitfield(this, 16, 1, 2, Path("/Configuration/Settings/Radio/Network/Set{0}/Baudrate", 0), 3, 0, 3));
			AddSetting(new BlockElementUInt8(this, 17, Path("/Configuration/Settings/Radio/Network/Set{0}/EomCharacter", 0), 255, new byte[] { 0, 127, 255, 255 }));
			AddSetting(new BlockElementBinary(this, 18, 3, Path("/Configuration/Settings/Radio/Network/Set{0}/PocsagPlusSeparator", 0), 0));
		}

		protected override void Relation(Settings.Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			// The checks build their paths from RelativeIndex, while the elements above are
			// written under Set0.
			int relativeIndex = RelativeIndex(storageDefinition);
			string pocsagPlusSeparatorPath = Path("/Configuration/Settings/Radio/Network/Set{0}/PocsagPlusSeparator", relativeIndex);
			string eomCharacterPath = Path("/Configuration/Settings/Radio/Network/Set{0}/EomCharacter", relativeIndex);
			byte[] pocsagPlusSeparator;
			byte eomCharacter;
			// Null returns are taken as successful reads, and an end-of-message value of 0xFF
			// skips the separator scan.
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
				// Any readable baud rate other than 1 goes on to the in-use test of a non-empty
				// name or a non-zero frequency.
				if (configuration.GetByte(baudratePath, out baudrate) == null && baudrate != 1)
				{
					string name;
					uint frequency;
					if ((configuration.GetString(namePath, out name) == null && !String.IsNullOrEmpty(name)) ||
						(configuration.GetUInt32(frequencyPath, out frequency) == null && frequency > 0))
					{
						report.Add(new NotSupportedIssue(Classification.Error, baudratePath, "/Configuration/Settings/Pocsag/Decoder/Modulation", baudrate));
					}
				}
			}
		}
	}
}
