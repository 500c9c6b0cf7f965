/*
 * Defines version 2 of block 0x9201, eight bytes of SOS button settings, and its plausibility
 * pass. Byte 0 packs the enable and post-positioning bits. Countdown mode, siren mode and a
 * two-byte siren delay follow, then connection and payload indices. Relation acts only when the
 * enable bit is set; it then checks the primary and secondary connections as errors and the
 * selected payload as a warning.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// SOS settings block version 2
    /// </summary>
    internal class Block9201_V2 // version #2
        : Block920X
    {
        /// <summary>
        /// The trailing 8 matches the span of the elements below: offsets 0 to 7, with the siren
        /// delay filling offsets 3 and 4.
        /// </summary>
        public Block9201_V2()
            : base(0x9201, 2, 8)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/SOSButton/Enable", 0));

            // Post-positioning shares byte 0 with the enable flag, at bit position 1 with width 1.
            AddSetting(new BlockElementBitfield(this, 0, 1, 1, "/Configuration/Settings/Guard/SOSButton/PostPositioning", 0));
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/SOSButton/Countdown/Mode", 0, 0x00, 0x01));

            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/SOSButton/Siren/Mode", 0, 0x00, 0x01));
            // The delay is stored big-endian in two bytes, defaults to 10 and has no explicit
            // range; the next element therefore starts at offset 5.
            AddSetting(new BlockElementUInt16(this, 3, ByteOrder.BigEndian, "/Configuration/Settings/Guard/SOSButton/Siren/Delay", 10));

            // Connection and payload indices range over 0 to 7 but default to 0xFF, repeated in
            // the trailing pair.
            AddSetting(new BlockElementUInt8(this, 5, "/Configuration/Settings/Guard/SOSButton/Connection/Primary", 0xFF, 0x00, 0x07, 0xFF, 0xFF));
            AddSetting(new BlockElementUInt8(this, 6, "/Configuration/Settings/Guard/SOSButton/Connection/Secondary", 0xFF, 0x00, 0x07, 0xFF, 0xFF));

            AddSetting(new BlockElementUInt8(this, 7, "/Configuration/Settings/Guard/SOSButton/Payload/Selected", 0xFF, 0x00, 0x07, 0xFF, 0xFF));
        }

        /// <summary>
        /// Overrides the base hook to add cross-setting issues to report; storageDefinition is not
        /// read.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // Only connection and payload references are checked; countdown, siren and
            // post-positioning values get no relation check here.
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
