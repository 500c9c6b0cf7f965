/*
 * Maps a block with an extended-profile name string at offset 0 and a name-length capability of
 * 16. After the name, it holds four one-bit flags, A to D, for each of 32 RIC sets. During
 * relation checks, it reports a warning-class direct reference from every flag to the matching
 * POCSAG RIC address setting.
 */
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Util;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block1200_V0 : Block
    {
        public Block1200_V0()
            : base(4608, 0, 32)
        {
            AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Profile/Extended/Name", "Extended"));

            for (int set = 1; set < 33; set++)
            {
                // Two sets share each byte: odd sets use the high nibble (bits 7 to 4) and even
                // sets use the low nibble (bits 3 to 0). For example, set 1 gives byte 16 bit 7,
                // set 2 gives byte 16 bit 3, and set 32 gives byte 31 bit 3.
                int index = 16 + (set - 1) / 2;
                int bit = (set % 2 == 1) ? 7 : 3;

                AddSetting(new BlockElementBitfield(this, index, bit, 1, string.Format("/Configuration/Settings/Profile/Extended/RIC{0}{1}", set, "A"), 0));
                AddSetting(new BlockElementBitfield(this, index, bit - 1, 1, string.Format("/Configuration/Settings/Profile/Extended/RIC{0}{1}", set, "B"), 0));
                AddSetting(new BlockElementBitfield(this, index, bit - 2, 1, string.Format("/Configuration/Settings/Profile/Extended/RIC{0}{1}", set, "C"), 0));
                AddSetting(new BlockElementBitfield(this, index, bit - 3, 1, string.Format("/Configuration/Settings/Profile/Extended/RIC{0}{1}", set, "D"), 0));
            }
            AddCapability("/Configuration/Capabilities/Profile/Extended/Name/Length", 16);
        }

        protected override void Relation(Configuration configuration, Data.StorageBlockDefinition storageDefinition, Report report)
        {
            for (int set = 1; set < 33; set++)
            {
                // Flag sets are numbered from 1 but the POCSAG RIC paths from 0, hence set - 1;
                // for example, RIC5A to RIC5D all refer to Pocsag/RIC/Set4/Address.
                BlockRelation.DirectReference(configuration, report, Classification.Warning, string.Format("/Configuration/Settings/Profile/Extended/RIC{0}{1}", set, "A"), Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", set - 1), 0, 0);
                BlockRelation.DirectReference(configuration, report, Classification.Warning, string.Format("/Configuration/Settings/Profile/Extended/RIC{0}{1}", set, "B"), Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", set - 1), 0, 0);
                BlockRelation.DirectReference(configuration, report, Classification.Warning, string.Format("/Configuration/Settings/Profile/Extended/RIC{0}{1}", set, "C"), Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", set - 1), 0, 0);
                BlockRelation.DirectReference(configuration, report, Classification.Warning, string.Format("/Configuration/Settings/Profile/Extended/RIC{0}{1}", set, "D"), Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", set - 1), 0, 0);
            }
        }
    }
}
