/*
 * Describes a 27-byte network set for blocks 0x4800 through 0x4807, passed to the base with 4. The
 * TTS flag takes position 3 of byte 0x16, the position that holds data inverse in the version 1
 * and 2 layouts, and this layout has no data inverse entry. Relation runs two independent checks
 * on the set picked by RelativeIndex. It warns once when a separator byte equals the EOM
 * character. It reports an error when modulation 1 meets a used set whose baudrate is not 1.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block4800_4807_V4 : Block
    {
        public Block4800_4807_V4()
            : base(0x4800, 0x4807, 4, 27)
        {
            AddSetting(new BlockElementString(this, 0, 0x10, "/Configuration/Settings/Radio/Network/Set{0}/Name", string.Empty));
            AddSetting(new BlockElementBinary(this, 0x10, 6, "/Configuration/Settings/Radio/Network/Set{0}/Pll", 0x00));
            AddSetting(new BlockElementBitfield(this, 0x16, 0, 1, "/Configuration/Settings/Radio/Network/Set{0}/ClockTuning/CPU", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementBitfield(this, 0x16, 1, 2, "/Configuration/Settings/Radio/Network/Set{0}/Baudrate", 0x00, 0x0, 0x02));
            // TTS at position 3 means a configuration written with a data inverse flag at that
            // position would read as TTS under this layout.
            AddSetting(new BlockElementBitfield(this, 0x16, 3, 1, "/Configuration/Settings/Radio/Network/Set{0}/ClockTuning/TTS", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementUInt8(this, 0x17, "/Configuration/Settings/Radio/Network/Set{0}/EomCharacter", 0xFF, 0x00, 0x7F, 0xFF, 0xFF));
            // The separator fills 0x18–0x1A and ends the block at the 27 bytes passed to the base.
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

            // Null returns mean success. The EOM is read only when the separator was read, and an
            // EOM of 0xFF, which is also its default, skips the comparison.
            if (configuration.GetBinary(pathSeperator, out seperator) == null && configuration.GetByte(pathEOM, out eom) == null && eom != 0xFF)
            {
                // The break after the first hit limits the output to one warning per set. For
                // example, EOM 0x20 with separator {0x20, 0x20, 0x00} adds one warning.
                foreach (byte value in seperator)
                {
                    if (value == eom)
                    {
                        report.Add(new UnspecifiedIssue(Classification.Warning, pathSeperator));
                        break;
                    }
                }
            }

            // This check runs independently of the separator result, so a single set may receive
            // both issues.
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

                    // The name is tested first, and the frequency is read only if the name is
                    // missing or empty. For example, modulation 1, baudrate 2, name "B" gives one
                    // error without the frequency being read.
                    if ((configuration.GetString(pathName, out name) == null && !string.IsNullOrEmpty(name)) || (configuration.GetUInt32(pathFrequency, out frequency) == null && frequency > 0))
                    {
                        report.Add(new NotSupportedIssue(Classification.Error, pathBaudrate, "/Configuration/Settings/Pocsag/Decoder/Modulation", baudrate));
                    }
                }
            }
        }
    }
}
