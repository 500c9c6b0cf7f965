/*
 * Declares one 25-byte layout shared by a range of lifecheck profile blocks, whose paths contain a
 * {0} placeholder for the set number. Relation works out which set it is checking from the storage
 * definition. It then tests that set's interval against its pre-alert and, separately, against a
 * cap that applies in guard mode 3.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block9210_9217_V0 : Block
    {
        /// <summary>
        /// Covers ids 37392 through 37399, eight blocks with this layout. The local and remote
        /// flags share byte 0 as bits 0 and 1.
        /// </summary>
        public Block9210_9217_V0() : base(37392, 37399, 0, 25)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/Lifecheck/Profile/Set{0}/Local", 0));
            AddSetting(new BlockElementBitfield(this, 0, 1, 1, "/Configuration/Settings/Guard/Lifecheck/Profile/Set{0}/Remote", 0));
            AddSetting(new BlockElementString(this, 1, 21, "/Configuration/Settings/Guard/Lifecheck/Profile/Set{0}/Name", string.Empty));
            AddSetting(new BlockElementUInt16(this, 22, ByteOrder.BigEndian, "/Configuration/Settings/Guard/Lifecheck/Profile/Set{0}/Interval", 29, 0, 65535));
            AddSetting(new BlockElementUInt8(this, 24, "/Configuration/Settings/Guard/Lifecheck/Profile/Set{0}/PreAlert", 1, 0, 255));
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            int index = RelativeIndex(storageDefinition);

            ushort interval;
            if (configuration.GetUInt16(Path("/Configuration/Settings/Guard/Lifecheck/Profile/Set{0}/Interval", index), out interval) == null)
            {
                bool remote;
                byte preAlert;
                if (configuration.GetBool(Path("/Configuration/Settings/Guard/Lifecheck/Profile/Set{0}/Remote", index), out remote) == null)
                {
                    // The byte read comes first in the && chain, so preAlert is assigned before
                    // the comparison. Example: with remote set, an interval of 5 and a pre-alert
                    // of 5 is reported, while an interval of 6 is not.
                    if ((configuration.GetByte(Path("/Configuration/Settings/Guard/Lifecheck/Profile/Set{0}/PreAlert", index), out preAlert) == null) && (interval <= preAlert) && remote)
                    {
                        report.Add(new UnspecifiedIssue(Classification.Error, Path("/Configuration/Settings/Guard/Lifecheck/Profile/Set{0}/Interval", index)));
                    }
                }
                byte mode;
                // This runs whether or not the remote flag could be read, so one set can produce
                // both issues.
                if (configuration.GetByte("/Configuration/Settings/Guard/Mode", out mode) == null && (mode == 3) && (interval > 29))
                {
                    report.Add(new OutOfRangeIssue(Classification.Error, Path("/Configuration/Settings/Guard/Lifecheck/Profile/Set{0}/Interval", index), new ushort[] { 0, 29 }, interval));
                }
            }
        }
    }
}
