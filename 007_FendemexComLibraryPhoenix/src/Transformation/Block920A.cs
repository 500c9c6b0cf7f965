/*
 * Describes two versions of block 0x920A for the local lifecheck settings under
 * /Configuration/Settings/Guard. Version 0 holds the enable flag, the countdown and siren modes, a
 * big-endian 16-bit siren delay, two connections and two payloads in nine bytes. Version 1 keeps
 * four bytes (flag, modes and countdown duration) and checks connection and payload keys at the
 * Guard level instead. Both Relation overrides act only when the lifecheck flag is active,
 * reporting connection problems as errors and payload problems as warnings. Version 1 also reads
 * /Configuration/Settings/Guard/Mode and, when it is 3, runs countdown and siren checks.
 */
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    using Fendemex.ComLibrary.Phoenix.Data;
    using Fendemex.ComLibrary.Phoenix.Plausibility;
    using Fendemex.ComLibrary.Phoenix.Settings;

    /// <summary>
    /// Uses a nine-byte layout: flag, countdown mode, siren mode, a two-byte siren delay, two
    /// connections and two payloads.
    /// </summary>
    internal class Block920A_V0 : Block920X
    {
        /// <summary>
        /// The third argument 9 is one past the last offset 8, with the two-byte delay counting as
        /// offsets 3 and 4.
        /// </summary>
        public Block920A_V0() : base(0x920A, 0, 9)
        {
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 0, 1,
                    "/Configuration/Settings/Guard/Lifecheck/Local/Enable",
                    0)); // Option: Enable local lifecheck

            AddSetting(
                new BlockElementUInt8(
                    this,
                    1,
                    "/Configuration/Settings/Guard/Lifecheck/Local/Countdown/Mode",
                    0, 0, 1)); // Option: Activate countdown for local lifecheck

            AddSetting(
                new BlockElementUInt8(
                    this,
                    2,
                    "/Configuration/Settings/Guard/Lifecheck/Local/Siren/Mode",
                    0, 0, 1)); // Option: Activate siren for local lifecheck

            // This 16-bit field at offset 3 spans bytes 3 and 4 in big-endian order, so a value of
            // 10 is stored as 0x00 then 0x0A, and the next field starts at offset 5.
            AddSetting(
                new BlockElementUInt16(
                    this,
                    3,
                    ByteOrder.BigEndian,
                    "/Configuration/Settings/Guard/Lifecheck/Local/Siren/Delay",
                    10, 0, 65535)); // Option: Siren alarm delay in seconds

            // 0xFF is the same value 255 that the payload fields and the other blocks pass here.
            AddSetting(
                new BlockElementUInt8(
                    this,
                    5,
                    "/Configuration/Settings/Guard/Lifecheck/Local/Connection/Primary",
                    0xFF, new byte[] { 0, 7, 255, 255 })); // Option: Primary phone connection

            AddSetting(
                new BlockElementUInt8(
                    this,
                    6,
                    "/Configuration/Settings/Guard/Lifecheck/Local/Connection/Secondary",
                    0xFF, new byte[] { 0, 7, 255, 255 })); // Option: Secondary phone connection

            AddSetting(
                new BlockElementUInt8(
                    this,
                    7,
                    "/Configuration/Settings/Guard/Lifecheck/Local/Payload/Initial",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Payload specifying the initial text of the SMS

            AddSetting(
                new BlockElementUInt8(
                    this,
                    8,
                    "/Configuration/Settings/Guard/Lifecheck/Local/Payload/Subsequent",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Payload specifying the subsequent text of the SMS
        }

        /// <summary>
        /// All three reference checks run only while the local lifecheck flag is active.
        /// </summary>
        protected override void Relation(
            Configuration configuration,
            StorageBlockDefinition storageDefinition,
            Report report)
        {
            // Check all local lifecheck settings if option is enabled
            if (BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Guard/Lifecheck/Local/Enable"))
            {
                // Connections are checked at Error level, stricter than the Warning used for both
                // payloads below.
                BlockRelation.ConnectionReference(
                    configuration,
                    report,
                    Classification.Error,
                    "/Configuration/Settings/Guard/Lifecheck/Local/Connection/Primary",
                    "/Configuration/Settings/Guard/Lifecheck/Local/Connection/Secondary",
                    true,
                    true,
                    true);

                BlockRelation.PayloadReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Guard/Lifecheck/Local/Payload/Initial",
                    true);

                // The subsequent payload gets its own check, with the same level and flag as the
                // initial one.
                BlockRelation.PayloadReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Guard/Lifecheck/Local/Payload/Subsequent",
                    true);
            }
        }
    }

    /// <summary>
    /// Version 1 keeps the flag, countdown mode, a countdown duration and siren mode in four bytes,
    /// and holds no connection, payload or delay fields.
    /// </summary>
    internal class Block920A_V1 : Block920X
    {
        public Block920A_V1() : base(0x920A, 1, 4)
        {
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 0, 1,
                    "/Configuration/Settings/Guard/Lifecheck/Local/Enable",
                    0)); // Option: Enable local lifecheck

            AddSetting(
                new BlockElementUInt8(
                    this,
                    1,
                    "/Configuration/Settings/Guard/Lifecheck/Local/Countdown/Mode",
                    0, 0, 1)); // Option: Activate countdown for local lifecheck

            // The duration at offset 2 pushes the siren mode from offset 2 in version 0 to offset
            // 3.
            AddSetting(
                new BlockElementUInt8(
                    this,
                    2,
                    "/Configuration/Settings/Guard/Lifecheck/Local/Countdown/Duration",
                    15, 0, 120)); // Duration of the countdown

            AddSetting(
                new BlockElementUInt8(
                    this,
                    3,
                    "/Configuration/Settings/Guard/Lifecheck/Local/Siren/Mode",
                    0, 0, 1)); // Option: Activate siren for local lifecheck
        }

        /// <summary>
        /// Besides the reference checks, this version runs countdown and siren checks that depend
        /// on a guard mode read from the configuration.
        /// </summary>
        protected override void Relation(
            Configuration configuration,
            StorageBlockDefinition storageDefinition,
            Report report)
        {
            // Check all local lifecheck settings if option is enabled
            if (BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Guard/Lifecheck/Local/Enable"))
            {
                // Uses the five-flag overload. The connection paths sit directly under Guard
                // rather than under Lifecheck/Local, and no setting in this block writes them, so
                // their values are set outside this block.
                BlockRelation.ConnectionReference(
                    configuration,
                    report,
                    Classification.Error,
                    "/Configuration/Settings/Guard/Connection/Primary",
                    "/Configuration/Settings/Guard/Connection/Secondary",
                    true,
                    false,
                    true,
                    true,
                    true);

                // The payload paths are also Guard-level keys that this block does not define.
                BlockRelation.PayloadReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Guard/Payload/Initial",
                    true);

                BlockRelation.PayloadReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Guard/Payload/Subsequent",
                    true);

                // Filled through GetByte's out parameter, which C# requires the callee to assign
                // before returning.
                byte guardMode;
                // Because of &&, guardMode is compared with 3 only after GetByte returned null;
                // any non-null result skips both checks, whatever guardMode holds.
                if (configuration.GetByte(
                    "/Configuration/Settings/Guard/Mode",
                    out guardMode) == null && (
                    guardMode == 3))
                {
                    // Passes 0 and 15 with the duration path; 15 is also the first number given to
                    // the Duration setting in the constructor.
                    PlausibilityCountdown(
                        configuration,
                        report,
                        "/Configuration/Settings/Guard/Lifecheck/Local/Countdown/Duration",
                        0,
                        15);

                    // Passes 1 with the siren mode path, the same as the last number given to the
                    // Siren/Mode setting above.
                    PlausibilitySiren(
                        configuration,
                        report,
                        "/Configuration/Settings/Guard/Lifecheck/Local/Siren/Mode",
                        1);
                }
            }
        }
    }
}
