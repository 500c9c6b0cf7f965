/*
 * Defines version 1 of block 0x9201, four bytes of SOS button settings: an enable bit, primary and
 * secondary connection indices and one payload index. Relation runs only when the enable bit is
 * set. It then checks the two connection choices as errors and the payload choice as a warning.
 * Nothing is reported while the button is disabled.
 */
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Data;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block9201_V1
        : Block920X
    {
        /// <summary>
        /// The trailing 4 matches the span of the elements below, offsets 0 to 3.
        /// </summary>
        public Block9201_V1()
            : base(0x9201, 1, 4)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/SOSButton/Enable", 0));

            // Connection and payload indices range over 0 to 7 but default to 0xFF, the value
            // given again in the trailing pair.
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/SOSButton/Connection/Primary", 0xFF, 0x00, 0x07, 0xFF, 0xFF));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/SOSButton/Connection/Secondary", 0xFF, 0x00, 0x07, 0xFF, 0xFF));

            AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Guard/SOSButton/Payload/Selected", 0xFF, 0x00, 0x07, 0xFF, 0xFF));
        }

        /// <summary>
        /// Overrides the base hook to add cross-setting issues to report; storageDefinition is not
        /// read.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // The enable flag is the bit-0 element registered by this block, and it gates every
            // check below.
            if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/SOSButton/Enable"))
            {
                //
                // Connection Relation
                //
                BlockRelation.ConnectionReference(configuration, report, Classification.Error,

                                                  "/Configuration/Settings/Guard/SOSButton/Connection/Primary",
                                                  "/Configuration/Settings/Guard/SOSButton/Connection/Secondary",

                                                  true, true, true);

                //
                // Payload Relation
                //
                BlockRelation.PayloadReference(configuration, report, Classification.Warning,

                                               "/Configuration/Settings/Guard/SOSButton/Payload/Selected",
                                               true);
            }
        }
    }
}
