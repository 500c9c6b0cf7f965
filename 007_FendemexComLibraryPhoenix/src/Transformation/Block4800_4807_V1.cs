/*
 * Describes a 27-byte network set for blocks 0x4800 through 0x4807, passed to the base with 1. It
 * extends the 24-byte layout with a TTS flag at position 4 of byte 0x16 and a 3-byte POCSAG plus
 * separator at 0x18. Relation runs two independent checks for the set picked by RelativeIndex. The
 * first warns when a separator byte equals the EOM character. The second reports an error when
 * modulation 1 meets a set that is in use and has a baudrate other than 1.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block4800_4807_V1 : Block
    {
        public Block4800_4807_V1()
            : base(0x4800, 0x4807, 1, 27)
        {
            AddSetting(new BlockElementString(this, 0, 0x10, "/Configuration/Settings/Radio/Network/Set{0}/Name", string.Empty));
            AddSetting(new BlockElementBinary(this, 0x010, 6, "/Configuration/Settings/Radio/Network/Set{0}/Pll", 0x00));
            AddSetting(new BlockElementBitfield(this, 0x16, 0, 1, "/Configuration/Settings/Radio/Network/Set{0}/ClockTuning/CPU", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementBitfield(this, 0x16, 1, 2, "/Configuration/Settings/Radio/Network/Set{0}/Baudrate", 0x00, 0x0, 0x02));
            AddSetting(new BlockElementBitfield(this, 0x16, 3, 1, "/Configuration/Settings/Radio/Network/Set{0}/DataInverse", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementBitfield(this, 0x16, 4, 1, "/Configuration/Settings/Radio/Network/Set{0}/ClockTuning/TTS", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementUInt8(this, 0x17, "/Configuration/Settings/Radio/Network/Set{0}/EomCharacter", 0xFF, 0x00, 0x7F, 0xFF, 0xFF));
            // The three separator bytes at 0x18–0x1A end the block, which is why 27 rather than 24
            // is passed to the base.
            AddSetting(new BlockElementBinary(this, 0x18, 3, "/Configuration/Settings/Radio/Network/Set{0}/PocsagPlusSeparator", 0x00));
            AddCapability("/Configuration/Capabilities/Radio/Network/ScannerType", 0);
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            int index = RelativeIndex(storageDefinition);
            string pathSeperator = Path("/Configuration/Settings/Radio/Network/Set{0}/PocsagPlusSeparator", index);
            string pathEOM = Path("/Configuration/Settings/Radio/Network/Set{0}/EomCharacter", index);
            byte[] seperator;
            byte eom, demodulation;

            // A Get call counts as successful when it returns null, and the EOM byte is read only
            // after the separator read succeeds. An EOM of 0xFF, which is also its default, turns
            // the comparison off.
            if (configuration.GetBinary(pathSeperator, out seperator) == null && configuration.GetByte(pathEOM, out eom) == null && eom != 0xFF)
            {
                // The break stops at the first match, so each set gets at most one warning. For
                // example, EOM 0x0A with separator {0x00, 0x0A, 0x0A} gives a single warning,
                // while EOM 0x0A with {0x00, 0x01, 0x02} gives none.
                foreach (byte value in seperator)
                {
                    if (value == eom)
                    {
                        report.Add(new UnspecifiedIssue(Classification.Warning, pathSeperator));
                        break;
                    }
                }
            }

            // This check runs whatever the separator check found, so one set can produce both a
            // warning and an error.
            if (configuration.GetByte("/Configuration/Settings/Pocsag/Decoder/Modulation", out demodulation) == null && demodulation == 1)
            {
                string pathBaudrate = string.Format("/Configuration/Settings/Radio/Network/Set{0}/Baudrate", index);
                string pathName = string.Format("/Configuration/Settings/Radio/Network/Set{0}/Name", index);
                string pathFrequency = string.Format("/Configuration/Settings/Radio/Network/Set{0}/Frequency", index);

                byte baudrate;

                if (configuration.GetByte(pathBaudrate, out baudrate) == null && baudrate != 1)
                {
                    string name;
                    uint frequency;

                    // The || reads the frequency only when the name is missing or empty, so a
                    // named set is flagged without its frequency being consulted. For example,
                    // modulation 1, baudrate 2, an empty name and frequency 5 together give one
                    // error.
                    if ((configuration.GetString(pathName, out name) == null && !string.IsNullOrEmpty(name)) || (configuration.GetUInt32(pathFrequency, out frequency) == null && frequency > 0))
                    {
                        report.Add(new NotSupportedIssue(Classification.Error, pathBaudrate, "/Configuration/Settings/Pocsag/Decoder/Modulation", baudrate));
                    }
                }
            }
        }
    }
}
