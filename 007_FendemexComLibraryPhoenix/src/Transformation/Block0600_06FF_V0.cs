using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Represents a specific storage block 
    /// </summary>
    internal class Block0600_06FF_V0 : Block
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Block0600_06FF_V0"/> class.
        /// </summary>
        public Block0600_06FF_V0(): base(1536, 1791, 0, 17)
        {
            // Bundle            
            AddSetting(new BlockElementUInt16(this, 0, ByteOrder.BigEndian, "/Configuration/Settings/Flex/Channel/Set{0}/Bundle", (ushort)0xFFFF, new ushort[] { 0x0000, 0x00FF, 0xFFFF, 0xFFFF }));

            // Capcode
            AddSetting(new BlockElementString(this, 2, 15, "/Configuration/Settings/Flex/Channel/Set{0}/Capcode", string.Empty));
        }

        /// <summary>
        /// Executes a plausibility check on an element relationship level.
        /// </summary>
        /// <param name="configuration">The configuration to check.</param>
        /// <param name="storageDefinition">The storage definition of the given block.</param>
        /// <param name="report">A plausibility report object where all detected plausibility issues need to be added to.</param>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // The relative index selects which FLEX channel set this block instance belongs to.
            var index = RelativeIndex(storageDefinition);

            // The capcode is validated only for channels assigned to a bundle, meaning Bundle is
            // not 0xFFFF.
            if (BlockRelation.ReferenceActive(configuration, Path("/Configuration/Settings/Flex/Channel/Set{0}/Bundle", index), 0xFFFF))
            {
                // Capcode
                string capcode;
                // The parsed capcode is not used; only the success of the parse matters.
                Capcode dummy;
                // Strict parsing is applied only when the string was read successfully. An empty
                // string, which is the default, is checked in the same way.
                if ((configuration.GetString(Path("/Configuration/Settings/Flex/Channel/Set{0}/Capcode", index), out capcode) == null) && (!Capcode.TryParse(capcode, out dummy, Capcode.ParsingOptions.Strict)))
                {
                    // A capcode that fails to parse produces a format issue rather than an
                    // unspecified issue.
                    report.Add(new FormatIssue(Classification.Error, Path("/Configuration/Settings/Flex/Channel/Set{0}/Capcode", index)));
                }
            }
        }
    }    
}
