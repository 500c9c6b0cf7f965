/*
 * Describes a 28-byte network set for blocks 0x4800 through 0x4807, passed to the base with 2. It
 * matches the 27-byte layout with an antenna tuning byte added at 0x1B. Relation works on the set
 * picked by RelativeIndex and runs two independent checks. It warns once when any POCSAG plus
 * separator byte equals the EOM character. It reports an error when the decoder modulation is 1
 * and a named set, or one with a frequency above zero, has a baudrate other than 1.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block4800_4807_V2 : Block
    {
        public Block4800_4807_V2()
            : base(0x4800, 0x4807, 2, 28)
        {
            AddSetting(new BlockElementString(this, 0, 0x10, "/Configuration/Settings/Radio/Network/Set{0}/Name", string.Empty));
            AddSetting(new BlockElementBinary(this, 0x10, 6, "/Configuration/Settings/Radio/Network/Set{0}/Pll", 0x00));
            AddSetting(new BlockElementBitfield(this, 0x16, 0, 1, "/Configuration/Settings/Radio/Network/Set{0}/ClockTuning/CPU", 0x00, 0x0, 0x01));
            // Byte 0x16 holds four fields: the CPU flag at position 0, the baudrate at position 1
            // with width argument 2, data inverse at 3 and TTS at 4.
            AddSetting(new BlockElementBitfield(this, 0x16, 1, 2, "/Configuration/Settings/Radio/Network/Set{0}/Baudrate", 0x00, 0x0, 0x02));
            AddSetting(new BlockElementBitfield(this, 0x16, 3, 1, "/Configuration/Settings/Radio/Network/Set{0}/DataInverse", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementBitfield(this, 0x16, 4, 1, "/Configuration/Settings/Radio/Network/Set{0}/ClockTuning/TTS", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementUInt8(this, 0x17, "/Configuration/Settings/Radio/Network/Set{0}/EomCharacter", 0xFF, 0x00, 0x7F, 0xFF, 0xFF));
            AddSetting(new BlockElementBinary(this, 0x18, 3, "/Configuration/Settings/Radio/Network/Set{0}/PocsagPlusSeparator", 0x00));
            // The antenna byte at 0x1B follows the separator at 0x18–0x1A, which brings the block
            // to the 28 bytes passed to the base.
            AddSetting(new BlockElementUInt8(this, 0x1B, "/Configuration/Settings/Radio/Network/Set{0}/AntennaTuning", 0x80));
            AddCapability("/Configuration/Capabilities/Radio/Network/ScannerType", 0);
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            int index = RelativeIndex(storageDefinition);
            string pathSeperator = Path("/Configuration/Settings/Radio/Network/Set{0}/PocsagPlusSeparator", index);
            string pathEOM = Path("/Configuration/Settings/Radio/Network/Set{0}/EomCharacter", index);
            byte[] seperator;
            byte eom, demodulation;

            // A null return means the read succeeded. The && chain reads the EOM only after the
            // separator read succeeds, and it skips the loop when EOM is 0xFF, its default.
            if (configuration.GetBinary(pathSeperator, out seperator) == null && configuration.GetByte(pathEOM, out eom) == null && eom != 0xFF)
            {
                // Stops at the first matching byte so the set gets a single warning. For example,
                // EOM 0x03 with separator {0x03, 0x00, 0x03} still yields one warning.
                foreach (byte value in seperator)
                {
                    if (value == eom)
                    {
                        report.Add(new UnspecifiedIssue(Classification.Warning, pathSeperator));
                        break;
                    }
                }
            }

            // This check does not depend on the separator result, so one set can end up with both
            // a warning and an error.
            if (configuration.GetByte("/Configuration/Settings/Pocsag/Decoder/Modulation", out demodulation) == null && demodulation == 1)
            {
                string pathBaudrate = string.Format("/Configuration/Settings/Radio/Network/Set{0}/Baudrate", index);
                string pathName = string.Format("/Configuration/Settings/Radio/Network/Set{0}/Name", index);
                string pathFrequency = string.Format("/Configuration/Settings/Radio/Network/Set{0}/Frequency", index);

                byte baudrate;

                // Only a successfully read baudrate other than 1 goes on to the name and frequency
                // test.
                if (configuration.GetByte(pathBaudrate, out baudrate) == null && baudrate != 1)
                {
                    string name;
                    uint frequency;

                    // The frequency is read only when the name is missing or empty. For example,
                    // modulation 1, baudrate 0, no name and frequency 0 give no error.
                    if ((configuration.GetString(pathName, out name) == null && !string.IsNullOrEmpty(name)) || (configuration.GetUInt32(pathFrequency, out frequency) == null && frequency > 0))
                    {
                        report.Add(new NotSupportedIssue(Classification.Error, pathBaudrate, "/Configuration/Settings/Pocsag/Decoder/Modulation", baudrate));
                    }
                }
            }
        }
    }
}
