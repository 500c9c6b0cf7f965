/*
 * Describes a 24-byte network set for blocks 0x4800 through 0x4807, passed to the base with 3.
 * Byte 0x16 carries only the CPU flag at position 0 and the baudrate at position 1 with width
 * argument 2, and there is no data inverse, TTS or separator. Relation checks the set picked by
 * RelativeIndex. When the decoder modulation is 1, a set with a non-empty name or a frequency
 * above zero must have baudrate 1, and any other value is reported as an error.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block4800_4807_V3 : Block
    {
        public Block4800_4807_V3()
            : base(0x4800, 0x4807, 3, 24)
        {
            AddSetting(new BlockElementString(this, 0, 0x10, "/Configuration/Settings/Radio/Network/Set{0}/Name", string.Empty));
            AddSetting(new BlockElementBinary(this, 0x10, 6, "/Configuration/Settings/Radio/Network/Set{0}/Pll", 0x00));
            AddSetting(new BlockElementBitfield(this, 0x16, 0, 1, "/Configuration/Settings/Radio/Network/Set{0}/ClockTuning/CPU", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementBitfield(this, 0x16, 1, 2, "/Configuration/Settings/Radio/Network/Set{0}/Baudrate", 0x00, 0x0, 0x02));
            AddSetting(new BlockElementUInt8(this, 0x17, "/Configuration/Settings/Radio/Network/Set{0}/EomCharacter", 0xFF, 0x00, 0x7F, 0xFF, 0xFF));
            AddCapability("/Configuration/Capabilities/Radio/Network/ScannerType", 0);
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            int index = RelativeIndex(storageDefinition);
            byte demodulation;

            // Each Get returns null on success, and a non-null return ends the check silently.
            if (configuration.GetByte("/Configuration/Settings/Pocsag/Decoder/Modulation", out demodulation) == null && demodulation == 1)
            {
                string pathBaudrate = string.Format("/Configuration/Settings/Radio/Network/Set{0}/Baudrate", index);
                string pathName = string.Format("/Configuration/Settings/Radio/Network/Set{0}/Name", index);
                string pathFrequency = string.Format("/Configuration/Settings/Radio/Network/Set{0}/Frequency", index);

                byte baudrate;

                // For example, baudrate 1 passes whatever the name or frequency. Baudrate 0 or 2
                // goes on to test whether the set is in use.
                if (configuration.GetByte(pathBaudrate, out baudrate) == null && baudrate != 1)
                {
                    string name;
                    uint frequency;

                    // The || reads the frequency only when no non-empty name was found. An unnamed
                    // set is therefore flagged only for a frequency above zero.
                    if ((configuration.GetString(pathName, out name) == null && !string.IsNullOrEmpty(name)) || (configuration.GetUInt32(pathFrequency, out frequency) == null && frequency > 0))
                    {
                        report.Add(new NotSupportedIssue(Classification.Error, pathBaudrate, "/Configuration/Settings/Pocsag/Decoder/Modulation", baudrate));
                    }
                }
            }
        }
    }
}
