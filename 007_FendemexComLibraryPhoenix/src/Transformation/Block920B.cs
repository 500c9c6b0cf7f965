/*
 * Declares versions 0 and 1 of the remote lifecheck block, which share one id but differ in
 * layout, and checks dependent settings once the remote lifecheck is enabled. Version 0 carries
 * its own connection and payload bytes and checks those. Version 1 drops them and keeps only the
 * settings payload, so it checks the general guard connection and payloads instead. Version 1 also
 * tightens the countdown and siren settings when the guard mode reads as 3, through the helpers in
 * Block920X.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using static Fendemex.ComLibrary.Phoenix.Transformation.BlockRelation;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block920B_V0 : Block920X
    {
        /// <summary>
        /// Ten bytes in all: the siren delay is a big-endian 16-bit value at offsets 3 and 4, so
        /// the connection and payload bytes run from 5 to 9.
        /// </summary>
        public Block920B_V0() : base(37387, 0, 10)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/Lifecheck/Remote/Enable", 0));
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/Lifecheck/Remote/Countdown/Mode", 0, 0, 1));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/Lifecheck/Remote/Siren/Mode", 0, 0, 1));
            AddSetting(new BlockElementUInt16(this, 3, ByteOrder.BigEndian, "/Configuration/Settings/Guard/Lifecheck/Remote/Siren/Delay", 10, 0, 65535));
            AddSetting(new BlockElementUInt8(this, 5, "/Configuration/Settings/Guard/Lifecheck/Remote/Connection/Primary", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 6, "/Configuration/Settings/Guard/Lifecheck/Remote/Connection/Secondary", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 7, "/Configuration/Settings/Guard/Lifecheck/Remote/Payload/Initial", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 8, "/Configuration/Settings/Guard/Lifecheck/Remote/Payload/Subsequent", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 9, "/Configuration/Settings/Guard/Lifecheck/Remote/Payload/Settings", 255, new byte[] { 0, 7, 255, 255 }));
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            if (ReferenceActive(configuration, "/Configuration/Settings/Guard/Lifecheck/Remote/Enable"))
            {
                // Every path checked here is declared by this version's own constructor, at
                // offsets 5 to 9.
                ConnectionReference(configuration, report, Classification.Error, "/Configuration/Settings/Guard/Lifecheck/Remote/Connection/Primary", "/Configuration/Settings/Guard/Lifecheck/Remote/Connection/Secondary", true, false, true, true, true);
                PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/Lifecheck/Remote/Payload/Initial", true);
                PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/Lifecheck/Remote/Payload/Subsequent", true);
                PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/Lifecheck/Remote/Payload/Settings", true);
            }
        }
    }

    internal class Block920B_V1 : Block920X
    {
        /// <summary>
        /// Five bytes, with a countdown duration at offset 2 that version 0 lacks. The connection
        /// bytes and the initial and subsequent payload bytes are gone, leaving only the settings
        /// payload at offset 4.
        /// </summary>
        public Block920B_V1() : base(37387, 1, 5)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/Lifecheck/Remote/Enable", 0));
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/Lifecheck/Remote/Countdown/Mode", 0, 0, 1));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/Lifecheck/Remote/Countdown/Duration", 15, 0, 120));
            AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Guard/Lifecheck/Remote/Siren/Mode", 0, 0, 1));
            AddSetting(new BlockElementUInt8(this, 4, "/Configuration/Settings/Guard/Lifecheck/Remote/Payload/Settings", 255, new byte[] { 0, 7, 255, 255 }));
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            if (ReferenceActive(configuration, "/Configuration/Settings/Guard/Lifecheck/Remote/Enable"))
            {
                // This version has no connection bytes of its own, so the check points at the
                // general guard connection and payload paths, while the settings payload stays
                // local.
                ConnectionReference(configuration, report, Classification.Error, "/Configuration/Settings/Guard/Connection/Primary", "/Configuration/Settings/Guard/Connection/Secondary", true, false, true, true, true);
                PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/Payload/Initial", true);
                PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/Payload/Subsequent", true);
                PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/Lifecheck/Remote/Payload/Settings", true);

                byte mode;
                // The extra checks run only when the guard mode could be read and equals 3; an
                // unreadable mode skips them without adding an issue.
                if (configuration.GetByte("/Configuration/Settings/Guard/Mode", out mode) == null && mode == 3)
                {
                    // Example: a duration of 20 under mode 3 reports an error carrying the range 0
                    // to 15 and the value 20, and a siren mode of 0 reports an error against the
                    // single allowed value 1.
                    PlausibilityCountdown(configuration, report, "/Configuration/Settings/Guard/Lifecheck/Remote/Countdown/Duration", 0, 15);
                    PlausibilitySiren(configuration, report, "/Configuration/Settings/Guard/Lifecheck/Remote/Siren/Mode", 1);
                }
            }
        }
    }
}
