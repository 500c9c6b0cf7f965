/*
 * Declares three versions of the GSM message reception block under one id, growing from four to
 * six bytes, and checks connection and payload settings when reception is enabled. Version 0
 * passes fixed flags. Versions 1 and 2 first read a type byte and derive from it whether a
 * connection and a payload are required. If the type cannot be read, they fall back to requiring a
 * connection but no payload. Version 2 also checks the RSSI threshold enable for types 2 and 3.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using static Fendemex.ComLibrary.Phoenix.Transformation.BlockRelation;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block9300_V0 : Block
    {
        public Block9300_V0() : base(37632, 0, 4)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/GSM/MessageReception/Enable", 0, 0, 1));
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/GSM/MessageReception/Connection/Primary", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/GSM/MessageReception/Connection/Secondary", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/GSM/MessageReception/Payload", 255, new byte[] { 0, 7, 255, 255 }));
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            if (ReferenceActive(configuration, "/Configuration/Settings/GSM/MessageReception/Enable"))
            {
                // Version 0 has no type byte, so these flags are constant.
                ConnectionReference(configuration, report, Classification.Warning, "/Configuration/Settings/GSM/MessageReception/Connection/Primary", "/Configuration/Settings/GSM/MessageReception/Connection/Secondary", true, false, true);
                PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/GSM/MessageReception/Payload", true);
            }
        }
    }

    internal class Block9300_V1 : Block
    {
        /// <summary>
        /// The type byte at offset 1 moves the connection and payload bytes one position later than
        /// in version 0, to offsets 2 to 4.
        /// </summary>
        public Block9300_V1() : base(37632, 1, 5)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/GSM/MessageReception/Enable", 0, 0, 1));
            // Bit 1 of byte 0 holds the raw data output flag next to the enable bit; Relation does
            // not use it.
            AddSetting(new BlockElementBitfield(this, 0, 1, 1, "/Configuration/Settings/GSM/MessageReception/Output/RawData", 0, 0, 1));
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/GSM/MessageReception/Type", 0, 0, 3));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/GSM/MessageReception/Connection/Primary", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/GSM/MessageReception/Connection/Secondary", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 4, "/Configuration/Settings/GSM/MessageReception/Payload", 255, new byte[] { 0, 7, 255, 255 }));
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            if (ReferenceActive(configuration, "/Configuration/Settings/GSM/MessageReception/Enable"))
            {
                byte type;
                bool connect = true;
                bool payload = false;
                if (configuration.GetByte("/Configuration/Settings/GSM/MessageReception/Type", out type) == null)
                {
                    // Type mapping: 0 and 2 give no connection requirement, 1 gives a connection
                    // but no payload, and 3 gives both. Any value above 3 that is read also gives
                    // both.
                    connect = !(type == 0x00 || type == 0x02);
                    payload = type != 0x01;
                }

                // The same payload flag goes into the last argument of the connection check and
                // into the payload check.
                ConnectionReference(configuration, report, Classification.Warning, "/Configuration/Settings/GSM/MessageReception/Connection/Primary", "/Configuration/Settings/GSM/MessageReception/Connection/Secondary", true, connect, payload);
                PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/GSM/MessageReception/Payload", payload);
            }
        }
    }

    internal class Block9300_V2 : Block
    {
        /// <summary>
        /// Version 2 drops the raw data bit and appends byte 5, which holds the RSSI threshold
        /// enable in bit 0 and the dBm value in bits 1 to 7.
        /// </summary>
        public Block9300_V2() : base(37632, 2, 6)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/GSM/MessageReception/Enable", 0, 0, 1));
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/GSM/MessageReception/Type", 0, 0, 3));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/GSM/MessageReception/Connection/Primary", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/GSM/MessageReception/Connection/Secondary", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 4, "/Configuration/Settings/GSM/MessageReception/Payload", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementBitfield(this, 5, 0, 1, "/Configuration/Settings/GSM/MessageReception/RSSIThreshold/Enable", 0, 0, 1));
            // Seven bits hold values up to 127, which covers the 60 to 90 listed here.
            AddSetting(new BlockElementBitfield(this, 5, 1, 7, "/Configuration/Settings/GSM/MessageReception/RSSIThreshold/dBm", 90, 60, 90));
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            if (ReferenceActive(configuration, "/Configuration/Settings/GSM/MessageReception/Enable"))
            {
                byte type;
                bool connect = true;
                bool rssi = false;
                bool payload = false;

                if (configuration.GetByte("/Configuration/Settings/GSM/MessageReception/Type", out type) == null)
                {
                    connect = !(type == 0x00 || type == 0x02);
                    // Types 2 and 3 add the RSSI check. With an unreadable type, connect stays
                    // true while rssi and payload stay false.
                    rssi = type == 0x02 || type == 0x03;
                    payload = type != 0x01;
                }

                if (rssi)
                {
                    RssiReference(configuration, report, Classification.Warning, "/Configuration/Settings/GSM/MessageReception/RSSIThreshold/Enable", 1);
                }

                ConnectionReference(configuration, report, Classification.Warning, "/Configuration/Settings/GSM/MessageReception/Connection/Primary", "/Configuration/Settings/GSM/MessageReception/Connection/Secondary", true, connect, payload);
                PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/GSM/MessageReception/Payload", payload);
            }
        }
    }
}
