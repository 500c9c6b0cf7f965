/*
 * Maps the 5-byte version 0 blocks 0x4900 to 0x4907, which hold only baud rate, end-of-message
 * character and separator for each network set. Relation reports an error when the POCSAG decoder
 * modulation is 1 while an in-use set's baud rate is not 1. Name and frequency for the in-use test
 * are read from the configuration under the same set index.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Plausibility;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	internal class Block4900_4907_V0 : Block
	{
		public Block4900_4907_V0()
			: base(0x4900, 0x4907, 0, 5)
		{
			// Baud rate is the 2-bit field starting at bit 1 of byte 0, limited to 0 to 2.
			AddSetting(new BlockElementBitfield(this, 0, 1, 2, "/Configuration/Settings/Radio/Network/Set{0}/Baudrate", 0, 0, 2));
			AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Radio/Network/Set{0}/EomCharacter", 0xFF, new byte[] { 0, 127, 255, 255 }));
			AddSetting(new BlockElementBinary(this, 2, 3, "/Configuration/Settings/Radio/Network/Set{0}/PocsagPlusSeparator", 0));
		}

		protected override void Relation(Settings.Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			int relativeIndex = RelativeIndex(storageDefinition);

			byte modulation;
			if (configuration.GetByte("/Configuration/Settings/Pocsag/Decoder/Modulation", out modulation) == null && modulation == 1)
			{
				string baudratePath = String.Format("/Configuration/Settings/Radio/Network/Set{0}/Baudrate", relativeIndex);
				string namePath = String.Format("/Configuration/Settings/Radio/Network/Set{0}/Name", relativeIndex);
				string frequencyPath = String.Format("/Configuration/Settings/Radio/Network/Set{0}/Frequency", relativeIndex);
				byte baudrate;
				// A baud rate of 1 passes, and a failed read skips the set without a report.
				if (configuration.GetByte(baudratePath, out baudrate) == null && baudrate != 1)
				{
					string name;
					uint frequency;
					// In use means a non-empty name, or failing that a frequency above zero. A set
					// with neither is not reported.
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
