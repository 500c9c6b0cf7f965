/*
 * Defines version 3 of block 0x9201, nine bytes of SOS button settings, and its plausibility pass.
 * Byte 0 holds the enable bit, followed by countdown mode, siren mode, a two-byte siren delay, and
 * primary and secondary connection indices. An initial and a subsequent payload index come last.
 * When enabled, Relation checks both connections as errors and each payload as a warning; when
 * disabled, it reports nothing.
 */
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Data;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block9201_V3
        : Block920X
    {
        /// <summary>
        /// The trailing 9 matches the span of the elements below: offsets 0 to 8, with the siren
        /// delay filling offsets 3 and 4.
        /// </summary>
        public Block9201_V3()
            : base(0x9201, 3, 9)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/SOSButton/Enable", 0));

            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/SOSButton/Countdown/Mode", 0, 0x00, 0x01));

            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/SOSButton/Siren/Mode", 0, 0x00, 0x01));
            // The big-endian delay takes two bytes and defaults to 10, which is why the connection
            // indices start at offset 5.
            AddSetting(new BlockElementUInt16(this, 3, ByteOrder.BigEndian, "/Configuration/Settings/Guard/SOSButton/Siren/Delay", 10));

            AddSetting(new BlockElementUInt8(this, 5, "/Configuration/Settings/Guard/SOSButton/Connection/Primary", 0xFF, 0x00, 0x07, 0xFF, 0xFF));
            AddSetting(new BlockElementUInt8(this, 6, "/Configuration/Settings/Guard/SOSButton/Connection/Secondary", 0xFF, 0x00, 0x07, 0xFF, 0xFF));

            // Each payload index ranges over 0 to 7 but defaults to 0xFF, repeated in the trailing
            // pair.
            AddSetting(new BlockElementUInt8(this, 7, "/Configuration/Settings/Guard/SOSButton/Payload/Initial", 0xFF, 0x00, 0x07, 0xFF, 0xFF));
            AddSetting(new BlockElementUInt8(this, 8, "/Configuration/Settings/Guard/SOSButton/Payload/Subsequent", 0xFF, 0x00, 0x07, 0xFF, 0xFF));
        }

        /// <summary>
        /// Overrides the base hook to add cross-setting issues to report; storageDefinition is not
        /// read.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // The enable bit gates all checks; a disabled button leaves dangling indices
            // unreported.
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

                                               "/Configuration/Settings/Guard/SOSButton/Payload/Initial",
                                               true);

                // The subsequent payload is checked on its own, so a bad initial and a bad
                // subsequent selection give two warnings.
                BlockRelation.PayloadReference(configuration, report, Classification.Warning,

                                               "/Configuration/Settings/Guard/SOSButton/Payload/Subsequent",
                                               true);
            }
        }
    }
}
