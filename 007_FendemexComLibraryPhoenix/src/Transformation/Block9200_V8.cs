/*
 * Defines version 8 of block 0x9200, eight bytes of deadman detection settings that add an
 * immobility flag and a two-byte immobility timeout. It also defines a plausibility pass that
 * checks the two timeouts against each other and applies extra limits when the guard mode is 0x03.
 * When detection is enabled, Relation checks the shared Guard connections as errors and the
 * payloads as warnings. If immobility is also enabled, the immobility timeout must be greater than
 * the detection timeout. In mode 0x03, the timeout, countdown and siren face tighter limits, and
 * disabling detection is itself an error.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block9200_V8
        : Block920X
    {
        /// <summary>
        /// The trailing 8 matches the span of the elements below: single bytes at offsets 0 to 5
        /// plus the two-byte immobility timeout at offsets 6 and 7.
        /// </summary>
        public Block9200_V8()
            : base(0x9200, 8, 8)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/DeadmanDetection/Enable", 0));
            // Bit 1 of byte 0, between the enable bit and the two orientation bits, holds the
            // immobility flag.
            AddSetting(new BlockElementBitfield(this, 0, 1, 1, "/Configuration/Settings/Guard/DeadmanDetection/Immobility/Enable", 0));
            AddSetting(new BlockElementBitfield(this, 0, 2, 2, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Orientation", 0, 0x00, 0x03));

            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/DeadmanDetection/Countdown/Mode", 0, 0x00, 0x01));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/DeadmanDetection/Countdown/Duration", 15, 0x00, 0x78));

            AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Guard/DeadmanDetection/Siren/Mode", 0, 0x00, 0x01));

            //
            // Sensitivity is a percentage from 0 to 200 to be mapped to the same range as in ARTEMIS II.
            //
            AddSetting(new BlockElementUInt8(this, 4, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Threshold", 100, 0x00, 0xC8));
            AddSetting(new BlockElementUInt8(this, 5, "/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Timeout", 30));

            // The immobility timeout is stored big-endian at offsets 6 and 7 and defaults to 60,
            // above the detection timeout default of 30, so the defaults pass the comparison in
            // Relation.
            AddSetting(new BlockElementUInt16(this, 6, ByteOrder.BigEndian, "/Configuration/Settings/Guard/DeadmanDetection/Immobility/Timeout", 60));
        }

        /// <summary>
        /// Overrides the base hook to add cross-setting issues to report; storageDefinition is not
        /// read.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            byte guardMode;
            // GetByte returns null on success, so appliance is true only when the guard mode was
            // read and equals 0x03; an unreadable mode skips the mode-specific checks.
            var appliance = (configuration.GetByte("/Configuration/Settings/Guard/Mode", out guardMode) == null && guardMode == 0x03);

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

                // These locals are filled only by the out arguments below, and the && chain may
                // skip those reads.
                byte sensitivity;
                short immobility;

                // The chain short-circuits: reads happen only with immobility enabled, and both
                // must succeed before comparing. Example: 30 against 60 passes, while 60 against
                // 60 or 70 against 60 adds an error on the immobility timeout.
                if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/DeadmanDetection/Immobility/Enable") &&
                    configuration.GetByte("/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Timeout", out sensitivity) == null &&
                    configuration.GetInt16("/Configuration/Settings/Guard/DeadmanDetection/Immobility/Timeout", out immobility) == null &&
                    sensitivity >= immobility)
                {
                    // The issue carries no range, only the path of the immobility timeout.
                    report.Add(new UnspecifiedIssue(Classification.Error,

                                                    "/Configuration/Settings/Guard/DeadmanDetection/Immobility/Timeout"));
                }

                // This check is independent of the immobility comparison above, so one
                // configuration can add both errors.
                if (appliance)
                {
                    // the following settings are forbidden in Cargo Guard mode:
                    //      DeadmanDetection.Sensitivity.Timeout:   "Immobility Trigger" in datasheet
                    //      DeadmanDetection.Siren.Mode:            "Lunch Mode" in datasheet
                    //      DeadmanDetection.Countdown.Duration:    "Prealarm Phase" in datasheet

                    if ((configuration.GetByte("/Configuration/Settings/Guard/DeadmanDetection/Sensitivity/Timeout", out sensitivity) == null && sensitivity > 75))
                    {
                        // The timeout is read again just above because the earlier && chain may
                        // not have read it; a value of 76 or more is reported with the range 0 to
                        // 75.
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
                // In mode 0x03, disabled detection is reported on the enable flag as required
                // range 1 to 1 with the found value 0.
                report.Add(new OutOfRangeIssue(Classification.Error, "/Configuration/Settings/Guard/DeadmanDetection/Enable", new [] {1, 1}, 0));
            }
        }
    }
}
