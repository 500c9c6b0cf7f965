/*
 * Describes two versions of block 0x9209 for the profile feedback settings: an enable bit in byte
 * 0, connection bytes and a payload byte. Version 0 has primary and secondary connections at
 * offsets 1 and 2 and the payload at 3. Version 1 drops the secondary connection and moves the
 * payload to offset 2. Both Relation overrides check the connection and payload references at
 * warning level, and only while the enable flag is active.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    using Fendemex.ComLibrary.Phoenix.Data;
    using Fendemex.ComLibrary.Phoenix.Plausibility;
    using Fendemex.ComLibrary.Phoenix.Settings;
    /// <summary>
    /// Uses a four-byte layout: flag, primary connection, secondary connection and payload.
    /// </summary>
    internal class Block9209_V0 : Block920X
    {
        /// <summary>
        /// The third argument 4 is one past the highest offset used, 3.
        /// </summary>
        public Block9209_V0() : base(0x9209, 0, 4)
        {
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 0, 1,
                    "/Configuration/Settings/Feedback/Profile/Enable",
                    0)); // Option: Send profile authentication code

            AddSetting(
                new BlockElementUInt8(
                    this,
                    1,
                    "/Configuration/Settings/Feedback/Profile/Connection/Primary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Primary phone connection

            AddSetting(
                new BlockElementUInt8(
                    this,
                    2,
                    "/Configuration/Settings/Feedback/Profile/Connection/Secondary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Secondary phone connection

            AddSetting(
                new BlockElementUInt8(
                    this,
                    3,
                    "/Configuration/Settings/Feedback/Profile/Payload",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Payload specifying the text of the SMS
        }

        /// <summary>
        /// If the enable flag is inactive, no reference check runs and this method adds nothing to
        /// report.
        /// </summary>
        protected override void Relation(
            Configuration configuration,
            StorageBlockDefinition storageDefinition,
            Report report)
        {
            // Check 'Connection' and 'Payload' options if profile feedback is enabled
            if (BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/Profile/Enable"))
            {
                // Uses the two-path overload with three true flags, the same arguments that the
                // 9205 versions with a secondary connection pass.
                BlockRelation.ConnectionReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/Profile/Connection/Primary",
                    "/Configuration/Settings/Feedback/Profile/Connection/Secondary",
                    true,
                    true,
                    true);

                BlockRelation.PayloadReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/Profile/Payload",
                    true);
            }
        }
    }

    /// <summary>
    /// Uses a three-byte layout: flag, primary connection and payload, with no secondary
    /// connection.
    /// </summary>
    internal class Block9209_V1 : Block920X
    {
        /// <summary>
        /// The third argument 3 covers offsets 0 to 2.
        /// </summary>
        public Block9209_V1() : base(0x9209, 1, 3)
        {
            AddSetting(
                new BlockElementBitfield(
                    this,
                    0, 0, 1,
                    "/Configuration/Settings/Feedback/Profile/Enable",
                    0)); // Option: Send profile authentication code

            AddSetting(
                new BlockElementUInt8(
                    this,
                    1,
                    "/Configuration/Settings/Feedback/Profile/Connection/Primary",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Primary phone connection

            // The payload path is read from byte 2 here and from byte 3 in version 0.
            AddSetting(
                new BlockElementUInt8(
                    this,
                    2,
                    "/Configuration/Settings/Feedback/Profile/Payload",
                    255, new byte[] { 0, 7, 255, 255 })); // Option: Payload specifying the text of the SMS
        }

        protected override void Relation(
            Configuration configuration,
            StorageBlockDefinition storageDefinition,
            Report report)
        {
            // Check 'Connection' and 'Payload' options if profile feedback is enabled
            if (BlockRelation.ReferenceActive(
                configuration,
                "/Configuration/Settings/Feedback/Profile/Enable"))
            {
                // Uses the single-path overload, since version 1 has no secondary connection key.
                BlockRelation.ConnectionReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/Profile/Connection/Primary",
                    true,
                    true,
                    true);

                // The payload check is identical to version 0; only the byte behind the path
                // differs.
                BlockRelation.PayloadReference(
                    configuration,
                    report,
                    Classification.Warning,
                    "/Configuration/Settings/Feedback/Profile/Payload",
                    true);
            }
        }
    }
}
