/*
 * Describes seven layouts of block 0x9205, tying byte offsets and bits to the power-state feedback
 * settings under /Configuration/Settings/Feedback/PowerState: enable flags packed as single bits
 * into byte 0, followed by one-byte connection and payload fields. Each constructor registers its
 * fields with AddSetting, and the third base argument is one past the highest offset used: 4 with
 * a secondary connection and 3 without it. Each Relation override checks the connection and
 * payload references at warning level, but only when at least one enable flag of that version is
 * active. Paths are shared across versions, so the same key can sit at a different offset in
 * another version.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    using Fendemex.ComLibrary.Phoenix.Data;
    using Fendemex.ComLibrary.Phoenix.Plausibility;
    using Fendemex.ComLibrary.Phoenix.Settings;

    /// <summary>
    /// Version 1 has one enable flag, LowBattery, in bit 0 of byte 0. Primary connection, secondary
    /// connection and payload follow as single bytes at offsets 1, 2 and 3.
    /// </summary>
    internal class Block9205_V1 : Block920X
    {
        /// <summary>
        /// Passes block 0x9205, version 1 and 4. The 4 is one past the highest offset the settings
        /// below use, and every block in this document keeps that same relation.
        /// </summary>
        public Block9205_V1() : base(0x9205, 1, 4)
        {
            // After the path-owner, the arguments are byte offset 0, bit position 0 and a width of
            // one bit. Later versions add more flags to this same byte at bit positions 1 to 5.
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 0, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/LowBattery",
                    0)); // Option: Low battery message

            // Like every connection and payload byte in this document, this field passes 255 and
            // the same four-byte array after its path.
            AddSetting(
                new BlockElementUInt8(
                    this,
                    1,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Primary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Connection to report low battery through

            // The secondary connection path must read exactly as in the ConnectionReference call
            // below, because Relation finds the value by path, not by offset.
            AddSetting(
                new BlockElementUInt8(
                    this,
                    2,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Secondary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Connection to report low battery through

            // Payload sits at offset 3 here. In versions 3 and 6, which have no secondary
            // connection, the same path is stored at offset 2.
            AddSetting(
                new BlockElementUInt8(
                    this,
                    3,
                    "/Configuration/Settings/Feedback/PowerState/Payload",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Payload specifying the text of the SMS
        }

        /// <summary>
        /// Checks dependent settings and records findings in report. ReferenceActive is not given
        /// the report, so when LowBattery is inactive this method adds nothing to it.
        /// </summary>
        protected override void Relation(
            Configuration configuration,
            StorageBlockDefinition storageDefinition,
            Report report)
        {
            // Check 'Connection' and 'Payload' options if LowBattery is enabled
            if (BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/LowBattery"))
            {
                // Checks the primary and secondary connections together in one call at warning
                // level, with the same three true flags that every 9205 version with two
                // connections passes.
                BlockRelation.ConnectionReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Primary",
                    "/Configuration/Settings/Feedback/PowerState/Connection/Secondary",
                    true,
                    true,
                    true);

                // The payload check runs under the same condition as the connection check, so
                // payload findings appear only while LowBattery is active.
                BlockRelation.PayloadReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/PowerState/Payload",
                    true);
            }
        }
    }

    /// <summary>
    /// Version 2 adds PowerUp and PowerDown at bits 1 and 2 of byte 0. It keeps the version 1
    /// offsets 1 to 3, so its third base argument is still 4.
    /// </summary>
    internal class Block9205_V2 : Block920X
    {
        /// <summary>
        /// Only the version number differs from version 1, since the two new flags fit into byte 0.
        /// </summary>
        public Block9205_V2() : base(0x9205, 2, 4)
        {
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 0, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/LowBattery",
                    0)); // Option: Low battery message

            // Each flag in byte 0 has its own bit: 0 for LowBattery, 1 for PowerUp and 2 for
            // PowerDown. These positions recur unchanged in versions 3 to 7.
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 1, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/PowerUp",
                    0)); // Option: Power activation message

            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 2, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/PowerDown",
                    0)); // Option: Power deactivation message

            AddSetting(
                new BlockElementUInt8(
                    this,
                    1,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Primary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Connection to report low battery status through

            AddSetting(
                new BlockElementUInt8(
                    this,
                    2,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Secondary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Connection to report low battery status through

            AddSetting(
                new BlockElementUInt8(
                    this,
                    3,
                    "/Configuration/Settings/Feedback/PowerState/Payload",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Payload specifying the text of the SMS
        }

        /// <summary>
        /// The || chain stops at the first active flag. Example: with LowBattery off and PowerUp
        /// on, it makes two ReferenceActive calls, skips PowerDown, then runs both checks. With all
        /// three off, it makes three calls and runs no check.
        /// </summary>
        protected override void Relation(
            Configuration configuration,
            StorageBlockDefinition storageDefinition,
            Report report)
        {
            // Check 'Connection' and 'Payload' options if LowBattery, PowerUp or PowerDown is enabled
            if (BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/LowBattery") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/PowerUp") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/PowerDown"))
            {
                // This call is identical to version 1; only the set of flags that can trigger it
                // is larger.
                BlockRelation.ConnectionReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Primary",
                    "/Configuration/Settings/Feedback/PowerState/Connection/Secondary",
                    true,
                    true,
                    true);

                BlockRelation.PayloadReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/PowerState/Payload",
                    true);
            }
        }
    }

    /// <summary>
    /// Version 3 has the three flags of version 2 but no secondary connection, so the payload moves
    /// to offset 2 and only offsets 0 to 2 are used.
    /// </summary>
    internal class Block9205_V3 : Block920X
    {
        /// <summary>
        /// The third argument 3 matches offsets 0 to 2, one less than in versions 1 and 2.
        /// </summary>
        public Block9205_V3() : base(0x9205, 3, 3)
        {
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 0, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/LowBattery",
                    0)); // Option: Low battery message

            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 1, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/PowerUp",
                    0)); // Option: Power activation message

            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 2, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/PowerDown",
                    0)); // Option: Power deactivation message

            // The primary connection stays at offset 1, as in every version of this block.
            AddSetting(
                new BlockElementUInt8(
                    this,
                    1,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Primary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Connection to report low battery status through

            // A configuration key maps to a version-specific byte: this Payload path is byte 2
            // here but byte 3 in versions 1, 2, 4, 5 and 7.
            AddSetting(
                new BlockElementUInt8(
                    this,
                    2,
                    "/Configuration/Settings/Feedback/PowerState/Payload",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Payload specifying the text of the SMS
        }

        /// <summary>
        /// Uses the same trigger chain as version 2; only the connection check below differs.
        /// </summary>
        protected override void Relation(
            Configuration configuration,
            StorageBlockDefinition storageDefinition,
            Report report)
        {
            // Check 'Connection' and 'Payload' options if LowBattery, PowerUp or PowerDown is enabled
            if (BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/LowBattery") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/PowerUp") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/PowerDown"))
            {
                // Uses the overload with one path and three flags, as this layout has no secondary
                // connection key to pass.
                BlockRelation.ConnectionReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Primary",
                    true,
                    true,
                    true);

                // The payload check is the same as in the four-byte versions; only the byte behind
                // the path differs.
                BlockRelation.PayloadReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/PowerState/Payload",
                    true);
            }
        }
    }

    /// <summary>
    /// Version 4 adds GpsOn and GpsOff at bits 3 and 4, giving five flags in byte 0, and keeps the
    /// offsets 1 to 3 of version 2.
    /// </summary>
    internal class Block9205_V4 : Block920X
    {
        /// <summary>
        /// Still 4, because the two new flags fit into byte 0 and add no byte.
        /// </summary>
        public Block9205_V4() : base(0x9205, 4, 4)
        {
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 0, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/LowBattery",
                    0)); // Option: Low battery message

            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 1, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/PowerUp",
                    0)); // Option: Power activation message

            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 2, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/PowerDown",
                    0)); // Option: Power deactivation message

            // Bits 3 and 4 carry GpsOn and GpsOff only in versions 4 and 7; versions 5 and 6 map
            // no setting to them.
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 3, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/GpsOn",
                    0)); // Option: GPS on message

            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 4, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/GpsOff",
                    0)); // Option: GPS off message

            AddSetting(
                new BlockElementUInt8(
                    this,
                    1,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Primary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Connection to report low battery status through

            AddSetting(
                new BlockElementUInt8(
                    this,
                    2,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Secondary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Connection to report low battery status through

            AddSetting(
                new BlockElementUInt8(
                    this,
                    3,
                    "/Configuration/Settings/Feedback/PowerState/Payload",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Payload specifying the text of the SMS
        }

        /// <summary>
        /// Five flags can trigger the checks, evaluated in the order written. Example: with only
        /// GpsOff on, five ReferenceActive calls run before the connection and payload checks.
        /// </summary>
        protected override void Relation(
            Configuration configuration,
            StorageBlockDefinition storageDefinition,
            Report report)
        {
            // Check 'Connection' and 'Payload' options if LowBattery, PowerUp, PowerDown, GpsOn or GpsOff is enabled
            if (BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/LowBattery") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/PowerUp") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/PowerDown") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/GpsOn") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/GpsOff"))
            {
                // Runs the same two-path connection check as versions 1 and 2.
                BlockRelation.ConnectionReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Primary",
                    "/Configuration/Settings/Feedback/PowerState/Connection/Secondary",
                    true,
                    true,
                    true);

                BlockRelation.PayloadReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/PowerState/Payload",
                    true);
            }
        }
    }

    /// <summary>
    /// Version 5 has LowBattery, PowerUp and PowerDown at bits 0 to 2 and Cradle at bit 5, leaving
    /// bits 3 and 4 without a setting. Its offsets 1 to 3 match version 2.
    /// </summary>
    internal class Block9205_V5 : Block920X
    {
        public Block9205_V5() : base(0x9205, 5, 4)
        {
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 0, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/LowBattery",
                    0)); // Option: Low battery message

            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 1, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/PowerUp",
                    0)); // Option: Power activation message

            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 2, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/PowerDown",
                    0)); // Option: Power deactivation message

            // Cradle takes bit 5, not the free bit 3, so it sits where version 7 places it, next
            // to GpsOn and GpsOff.
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 5, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/Cradle",
                    0)); // Option: Cradle message

            AddSetting(
                new BlockElementUInt8(
                    this,
                    1,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Primary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Connection to report low battery status through

            AddSetting(
                new BlockElementUInt8(
                    this,
                    2,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Secondary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Connection to report low battery status through

            AddSetting(
                new BlockElementUInt8(
                    this,
                    3,
                    "/Configuration/Settings/Feedback/PowerState/Payload",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Payload specifying the text of the SMS
        }

        /// <summary>
        /// Four flags trigger the checks. The GPS flags are not defined in this version and are not
        /// queried.
        /// </summary>
        protected override void Relation(
            Configuration configuration,
            StorageBlockDefinition storageDefinition,
            Report report)
        {
            // Check 'Connection' and 'Payload' options if LowBattery, PowerUp, PowerDown or Cradle is enabled
            if (BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/LowBattery") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/PowerUp") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/PowerDown") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/Cradle"))
            {
                BlockRelation.ConnectionReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Primary",
                    "/Configuration/Settings/Feedback/PowerState/Connection/Secondary",
                    true,
                    true,
                    true);

                BlockRelation.PayloadReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/PowerState/Payload",
                    true);
            }
        }
    }

    /// <summary>
    /// Version 6 combines the four flags of version 5 with the three-byte layout of version 3: no
    /// secondary connection, and the payload at offset 2.
    /// </summary>
    internal class Block9205_V6 : Block920X
    {
        /// <summary>
        /// The third argument is 3 for offsets 0 to 2, as in version 3.
        /// </summary>
        public Block9205_V6() : base(0x9205, 6, 3)
        {
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 0, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/LowBattery",
                    0)); // Option: Low battery message

            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 1, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/PowerUp",
                    0)); // Option: Power activation message

            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 2, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/PowerDown",
                    0)); // Option: Power deactivation message

            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 5, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/Cradle",
                    0)); // Option: Cradle message

            AddSetting(
                new BlockElementUInt8(
                    this,
                    1,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Primary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Connection to report low battery status through

            // The payload is at offset 2, the same byte as in version 3.
            AddSetting(
                new BlockElementUInt8(
                    this,
                    2,
                    "/Configuration/Settings/Feedback/PowerState/Payload",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Payload specifying the text of the SMS
        }

        /// <summary>
        /// Uses the same four-flag trigger as version 5, while the connection check below uses the
        /// single-path form of version 3.
        /// </summary>
        protected override void Relation(
            Configuration configuration,
            StorageBlockDefinition storageDefinition,
            Report report)
        {
            // Check 'Connection' and 'Payload' options if LowBattery, PowerUp, PowerDown or Cradle is enabled
            if (BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/LowBattery") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/PowerUp") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/PowerDown") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/Cradle"))
            {
                // Passes one path and three flags, because version 6 defines no secondary
                // connection.
                BlockRelation.ConnectionReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Primary",
                    true,
                    true,
                    true);

                BlockRelation.PayloadReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/PowerState/Payload",
                    true);
            }
        }
    }

    /// <summary>
    /// Version 7 carries all six flags at bits 0 to 5 of byte 0, with primary connection, secondary
    /// connection and payload at offsets 1 to 3.
    /// </summary>
    internal class Block9205_V7 : Block920X
    {
        /// <summary>
        /// Still 4, since all six flags fit into byte 0.
        /// </summary>
        public Block9205_V7() : base(0x9205, 7, 4)
        {
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 0, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/LowBattery",
                    0)); // Option: Low battery message

            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 1, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/PowerUp",
                    0)); // Option: Power activation message

            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 2, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/PowerDown",
                    0)); // Option: Power deactivation message

            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 3, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/GpsOn",
                    0)); // Option: GPS on message

            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 4, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/GpsOff",
                    0)); // Option: GPS off message

            // With Cradle at bit 5 here, as in versions 5 and 6, each flag keeps the same bit
            // position in every version that defines it.
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 5, 1,
                    "/Configuration/Settings/Feedback/PowerState/Enable/Cradle",
                    0)); // Option: Cradle message

            AddSetting(
                new BlockElementUInt8(
                    this,
                    1,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Primary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Connection to report low battery status through

            AddSetting(
                new BlockElementUInt8(
                    this,
                    2,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Secondary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Connection to report low battery status through

            AddSetting(
                new BlockElementUInt8(
                    this,
                    3,
                    "/Configuration/Settings/Feedback/PowerState/Payload",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Payload specifying the text of the SMS
        }

        /// <summary>
        /// Six flags trigger the checks; with all of them off, six ReferenceActive calls run and no
        /// reference check follows. The order of the chain only changes how many flags are read,
        /// not whether the checks run.
        /// </summary>
        protected override void Relation(
            Configuration configuration,
            StorageBlockDefinition storageDefinition,
            Report report)
        {
            // Check 'Connection' and 'Payload' options if LowBattery, PowerUp, PowerDown, GpsOn, GpsOff or Cradle is enabled
            if (BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/LowBattery") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/PowerUp") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/PowerDown") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/GpsOn") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/GpsOff") ||
                BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/PowerState/Enable/Cradle"))
            {
                // Runs the two-path connection check with three true flags, as in versions 1, 2, 4
                // and 5.
                BlockRelation.ConnectionReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/PowerState/Connection/Primary",
                    "/Configuration/Settings/Feedback/PowerState/Connection/Secondary",
                    true,
                    true,
                    true);

                // The payload check is identical in all seven versions: warning level, the Payload
                // path and true.
                BlockRelation.PayloadReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/PowerState/Payload",
                    true);
            }
        }
    }
}
