/*
 * Defines version 6 of block 0x9200, six bytes of deadman detection settings, together with a
 * plausibility pass that also depends on the guard mode. Connections and payloads are not stored
 * in this block; Relation checks the shared Guard connection and payload paths instead. Relation
 * reads the guard mode first. When the mode is 0x03, an enabled detection must keep its timeout at
 * 75 or less and pass the countdown and siren checks, and a disabled detection is itself reported
 * as an error.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Deadman settings block version 6
    /// </summary>
    internal class Block9200_V6
        : Block920X
    {
        /// <summary>
        /// The trailing 6 matches the span of the elements below, one byte each at offsets 0 to 5.
        /// </summary>
        public Block9200_V6()
            : base(0x9200, 6, 6)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/DeadmanDetection/Enable", 0));
            AddSetting(new BlockElementBitfield(this, 0, 2, 2, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Orientation", 0, 0x00, 0x03));

            // The countdown duration that follows accepts 0 to 0x78 (120) and defaults to 15; in
            // mode 0x03 Relation narrows it further.
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/DeadmanDetection/Countdown/Mode", 0, 0x00, 0x01));
            // Deadman Countdown Duration
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/DeadmanDetection/Countdown/Duration", 15, 0x00, 0x78));

            AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Guard/DeadmanDetection/Siren/Mode", 0, 0x00, 0x01));

            //
            // Sensitivity is a percentage from 0 to 200 to be mapped to the same range as in ARTEMIS II.
            //
            AddSetting(new BlockElementUInt8(this, 4, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Threshold", 100, 0x00, 0xC8));
            // The timeout has no range here; Relation limits it to 75 only when the guard mode is
            // 0x03.
            AddSetting(new BlockElementUInt8(this, 5, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Timeout", 30));
        }

        /// <summary>
        /// Overrides the base hook to add cross-setting issues to report; storageDefinition is not
        /// read.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            byte guardMode;
            // GetByte signals success by returning null, so appliance is true only when the mode
            // was read and equals 0x03; a missing or unreadable mode leaves it false and skips
            // every mode-specific check.
            var appliance = (configuration.GetByte("/Configuration/Settings/Guard/Mode", out guardMode) == null && guardMode == 0x03);

            // The mode is read before this test because the else branch needs it even when
            // detection is disabled.
            if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/DeadmanDetection/Enable"))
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
                    //      DeadmanDetection.Sensitivity.Timeout:   "Immobility Trigger" in datasheet
                    //      DeadmanDetection.Siren.Mode:            "Lunch Mode" in datasheet
                    //      DeadmanDetection.Countdown.Duration:    "Prealarm Phase" in datasheet

                    byte sensitivity;
                    // Example: the default timeout of 30 passes, while 76 adds an error quoting
                    // the allowed range 0 to 75 and the stored value; a failed read adds nothing.
                    if ((configuration.GetByte("/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Timeout", out sensitivity) == null && sensitivity > 75))
                    {
                        report.Add(new OutOfRangeIssue(Classification.Error, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Timeout", new byte[] {0, 75}, sensitivity));
                    }

                    // The inherited helpers receive the mode 0x03 limits: 0 and 15 for the
                    // countdown duration, and 1 for the siren mode.
                    PlausibilityCountdown(configuration, report, "/Configuration/Settings/Guard/DeadmanDetection/Countdown/Duration", 0, 15);
                    PlausibilitySiren(configuration, report, "/Configuration/Settings/Guard/DeadmanDetection/Siren/Mode", 1);
                }
            }
            else if (appliance)
            {
                // In mode 0x03 a disabled detection is an error in its own right: the issue names
                // the enable flag with the required range 1 to 1 and the found value 0.
                report.Add(new OutOfRangeIssue(Classification.Error, "/Configuration/Settings/Guard/DeadmanDetection/Enable", new [] {1, 1}, 0 ));
            }
        }
    }
}
