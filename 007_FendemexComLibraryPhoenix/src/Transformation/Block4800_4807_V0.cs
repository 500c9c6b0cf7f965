/*
 * Describes a 24-byte network set used for blocks 0x4800 through 0x4807, passed to the base with
 * 0, and each path carries the set index in a {0} placeholder. Relation checks one set against the
 * global decoder modulation. When the modulation is 1, a set that is in use but has a baudrate
 * other than 1 is reported as an error. A set counts as in use when it has a non-empty name or a
 * frequency above zero.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block4800_4807_V0 : Block
    {
        public Block4800_4807_V0()
            : base(0x4800, 0x4807, 0, 24)
        {
            // The {0} stays unfilled in these templates. Relation fills it with the index from
            // RelativeIndex so that its checks address the same set as the stored block.
            AddSetting(new BlockElementString(this, 0, 0x10, "/Configuration/Settings/Radio/Network/Set{0}/Name", string.Empty));
            AddSetting(new BlockElementBinary(this, 0x10, 6, "/Configuration/Settings/Radio/Network/Set{0}/Pll", 0x00));
            // Byte 0x16 packs three fields: the CPU clock flag at position 0, the baudrate at
            // position 1 with a width argument of 2, and the data inverse flag at position 3.
            AddSetting(new BlockElementBitfield(this, 0x16, 0, 1, "/Configuration/Settings/Radio/Network/Set{0}/ClockTuning/CPU", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementBitfield(this, 0x16, 1, 2, "/Configuration/Settings/Radio/Network/Set{0}/Baudrate", 0x00, 0x0, 0x02));
            AddSetting(new BlockElementBitfield(this, 0x16, 3, 1, "/Configuration/Settings/Radio/Network/Set{0}/DataInverse", 0x00, 0x0, 0x01));
            AddSetting(new BlockElementUInt8(this, 0x17, "/Configuration/Settings/Radio/Network/Set{0}/EomCharacter", 0xFF, 0x00, 0x7F, 0xFF, 0xFF));
            AddCapability("/Configuration/Capabilities/Radio/Network/ScannerType", 0);
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            int index = RelativeIndex(storageDefinition);
            byte demodulation;

            // Each Get call signals success by returning null. Any other return skips the check,
            // so a read that fails reports nothing.
            if (configuration.GetByte("/Configuration/Settings/Pocsag/Decoder/Modulation", out demodulation) == null && demodulation == 1)
            {
                string pathBaudrate = string.Format("/Configuration/Settings/Radio/Network/Set{0}/Baudrate", index);
                string pathName = string.Format("/Configuration/Settings/Radio/Network/Set{0}/Name", index);
                string pathFrequency = string.Format("/Configuration/Settings/Radio/Network/Set{0}/Frequency", index);

                byte baudrate;

                // For example, modulation 1 with baudrate 0 and the name "A" raises one error. A
                // baudrate of 1 raises none, and neither does an empty name with frequency 0.
                if (configuration.GetByte(pathBaudrate, out baudrate) == null && baudrate != 1)
                {
                    string name;
                    uint frequency;

                    if ((configuration.GetString(pathName, out name) == null && !string.IsNullOrEmpty(name)) || (configuration.GetUInt32(pathFrequency, out frequency) == null && frequency > 0))
                    {
                        report.Add(new NotSupportedIssue(Classification.Error, pathBaudrate, "/Configuration/Settings/Pocsag/Decoder/Modulation", baudrate));
                    }
                }
            }
        }
    }
}
