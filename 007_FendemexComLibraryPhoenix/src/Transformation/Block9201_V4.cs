/*
 * Defines version 4 of block 0x9201, four bytes of SOS button settings, and a plausibility pass
 * that depends on the guard mode. Connections and payloads are not stored in this block; Relation
 * checks the shared Guard connection and payload paths instead. Relation reads the guard mode
 * first. When the mode is 0x03, an enabled button must pass the countdown and siren checks, and a
 * disabled button is itself an error.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block9201_V4
        : Block920X
    {
        /// <summary>
        /// The trailing 4 matches the span of the one-byte elements at offsets 0 to 3.
        /// </summary>
        public Block9201_V4()
            : base(0x9201, 4, 4)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/SOSButton/Enable", 0));

            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/SOSButton/Countdown/Mode", 0, 0x00, 0x01));
            // The countdown duration accepts 0 to 0x78 (120) and defaults to 3; in mode 0x03
            // Relation passes it to the countdown check with 0 and 15.
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/SOSButton/Countdown/Duration", 3, 0x00, 0x78));

            AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Guard/SOSButton/Siren/Mode", 0, 0x00, 0x01));
        }

        /// <summary>
        /// Overrides the base hook to add cross-setting issues to report; storageDefinition is not
        /// read.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            byte guardMode;
            // GetByte returns null on success, so appliance is true only when the guard mode was
            // read and equals 0x03; an unreadable mode skips every mode-specific check.
            var appliance = (configuration.GetByte("/Configuration/Settings/Guard/Mode", out guardMode) == null && guardMode == 0x03);

            if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/SOSButton/Enable"))
            {
                //
                // Connection Relation
                //
                BlockRelation.ConnectionReference(configuration, report, Classification.Error,

                                                  "/Configuration/Settings/Guard/Connection/Primary",
                                                  "/Configuration/Settings/Guard/Connection/Secondary",
                                                  true, false, true, true, true);

                //
                // Payload Relation
                //
                BlockRelation.PayloadReference(configuration, report, Classification.Warning,

                                               "/Configuration/Settings/Guard/Payload/Initial",
                                               true);

                BlockRelation.PayloadReference(configuration, report, Classification.Warning,

                                               "/Configuration/Settings/Guard/Payload/Subsequent",
                                               true);

                if (appliance)
                {
                    // the following settings are forbidden in Cargo Guard mode:
                    //      SOSButton.Siren.Mode:           "Lunch Mode" in datasheet
                    //      SOSButton.Countdown.Duration:   "Waiting Time" in datasheet

                    PlausibilityCountdown(configuration, report, "/Configuration/Settings/Guard/SOSButton/Countdown/Duration", 0, 15);
                    // The inherited siren check receives 1 as the mode 0x03 value for the SOS
                    // siren mode.
                    PlausibilitySiren(configuration, report, "/Configuration/Settings/Guard/SOSButton/Siren/Mode", 1);
                }
            }
            else if (appliance)
            {
                // In mode 0x03 a disabled SOS button is reported on its enable flag as required
                // range 1 to 1 with the found value 0.
                report.Add(new OutOfRangeIssue(Classification.Error, "/Configuration/Settings/Guard/SOSButton/Enable", new [] {1, 1}, 0));
            }
        }
    }
}
