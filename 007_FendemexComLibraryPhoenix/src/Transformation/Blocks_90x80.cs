/*
 * Maps the connection blocks 0x9080 to 0x9087 in three versions. Versions 0 and 1 store a name at
 * offset 0 and a one-byte connection type at offset 16, and they read the bytes from 17 on either
 * as a GPRS layout or as an SMS layout, depending on that type. Their element list is therefore
 * shared state: every entry point clears it and rebuilds it for the case at hand before it calls
 * the base Block method. The type is looked up in the Configuration, under the set that is derived
 * from the block Id. Version 2 has one fixed layout, registered in its constructor.
 */
using System.Collections.Generic;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Version 0 of the connection block is 171 bytes (9 + 2 * 81); its constructor registers
    /// nothing, because each call chooses the layout.
    /// </summary>
    class Block9080_9087_V0 : Block
    {
        /// <summary>
        /// These are the type values matched in AddDynamicSettings; any other value adds no
        /// type-dependent elements.
        /// </summary>
        const byte connectionTypeGPRS = 0x00;
        const byte connectionTypeSMS = 0x01;

        public Block9080_9087_V0()
            : base(0x9080, 0x9087, 0x00, 9 + 2 * 81, AccessType.Exclusive)
        {
        }

        /// <summary>
        /// Decodes in two passes, because the type that picks the layout lives inside the same
        /// block. The first pass decodes only Name and Type into the configuration, the stored type
        /// is then read back, and the second pass decodes just the type-dependent fields.
        /// </summary>
        protected override bool BlockDecode(StorageBlock storage, Configuration configuration)
        {
            Clear();
            AddStaticSettings();
            if (!base.BlockDecode(storage, configuration))
            {
                return false;
            }
            // Fails when the type written by the first pass cannot be read back from the
            // configuration.
            if (!GetConnectionType(configuration, storage.Definition, out byte connectionType))
            {
                return false;
            }
            // The static elements are not added again, so the second pass covers only the bytes
            // from offset 17 on.
            Clear();
            AddDynamicSettings(connectionType);
            return base.BlockDecode(storage, configuration);
        }

        /// <summary>
        /// Encoding takes the type from the configuration before anything is written, so a
        /// configuration without a readable type returns false without calling the base encoder.
        /// </summary>
        protected override bool BlockEncode(Configuration configuration, StorageBlock storage)
        {
            if (!GetConnectionType(configuration, storage.Definition, out byte connectionType))
            {
                return false;
            }
            Clear();
            AddStaticSettings();
            AddDynamicSettings(connectionType);
            return base.BlockEncode(configuration, storage);
        }

        /// <summary>
        /// When the type can't be read, Name and Type are still checked, but the GPRS and SMS
        /// fields are added only once a type is known.
        /// </summary>
        protected override void BlockPlausibility(Configuration configuration, StorageBlockDefinition storageBlockDefinition, CheckThoroughness thoroughness, Report report)
        {
            Clear();
            AddStaticSettings();
            if (GetConnectionType(configuration, storageBlockDefinition, out byte connectionType))
            {
                AddDynamicSettings(connectionType);
            }
            base.BlockPlausibility(configuration, storageBlockDefinition, thoroughness, report);
        }

        /// <summary>
        /// Defaults register both the GPRS and the SMS elements, so every setting that either
        /// layout could use gets its default, even though both layouts start at offset 17.
        /// </summary>
        protected override bool BlockDefault(Configuration configuration, StorageBlockDefinition storageDefinition, bool overwrite)
        {
            Clear();
            AddStaticSettings();
            AddDynamicSettings(connectionTypeGPRS);
            AddDynamicSettings(connectionTypeSMS);
            return base.BlockDefault(configuration, storageDefinition, overwrite);
        }

        /// <summary>
        /// Both layouts are registered so that a filter matches a setting of either type, whatever
        /// type is stored.
        /// </summary>
        protected override bool BlockContains(ConfigurationFilterSet set, StorageBlockDefinition definition)
        {
            Clear();
            AddStaticSettings();
            AddDynamicSettings(connectionTypeGPRS);
            AddDynamicSettings(connectionTypeSMS);
            return base.BlockContains(set, definition);
        }

        /// <summary>
        /// Returns the union of both layouts: Name, Type, seven GPRS elements and three SMS
        /// elements.
        /// </summary>
        internal override List<BlockElement> SettingList()
        {
            Clear();
            AddStaticSettings();
            AddDynamicSettings(connectionTypeGPRS);
            AddDynamicSettings(connectionTypeSMS);
            return base.SettingList();
        }

        /// <summary>
        /// Reads the Type setting of the set this block stores. The set number is the block Id
        /// minus IdLowest, so an Id three above IdLowest reads Set3. A null result from GetByte
        /// counts as success; any other result makes this return false.
        /// </summary>
        private bool GetConnectionType(Configuration configuration, StorageBlockDefinition storageDefinition, out byte connectionType)
        {
            return configuration.GetByte(Configuration.BuildPath("/Configuration/Settings/Connection/Set{0}/Type", (storageDefinition.Id - IdLowest)), out connectionType) == null;
        }

        /// <summary>
        /// Name fills bytes 0 to 15 and Type is the single byte 16, whatever the connection type.
        /// </summary>
        private void AddStaticSettings()
        {
            // These settings are not affected by conditions
            AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Connection/Set{0}/Name", string.Empty));
            AddSetting(new BlockElementUInt8(this, 16, "/Configuration/Settings/Connection/Set{0}/Type", 0, 0, 1));
        }

        private void AddDynamicSettings(byte connectionType)
        {
            switch (connectionType)
            {
                case connectionTypeGPRS:
                    {
                        // The GPRS fields run contiguously from 17: APN 17-66, User 67-82,
                        // Password 83-98, Host 99-148, Port 149-154 as text, keyword type at 155
                        // and keyword text up to 170, which is the last byte of the 171-byte
                        // block.
                        AddSetting(new BlockElementString(this, 17, 50, "/Configuration/Settings/Connection/Set{0}/GPRS/APN", string.Empty));
                        AddSetting(new BlockElementString(this, 67, 16, "/Configuration/Settings/Connection/Set{0}/GPRS/User", string.Empty));
                        AddSetting(new BlockElementString(this, 83, 16, "/Configuration/Settings/Connection/Set{0}/GPRS/Password", string.Empty));
                        AddSetting(new BlockElementString(this, 99, 50, "/Configuration/Settings/Connection/Set{0}/GPRS/Host", string.Empty));
                        AddSetting(new BlockElementString(this, 149, 6, "/Configuration/Settings/Connection/Set{0}/GPRS/Port", string.Empty));
                        AddSetting(new BlockElementUInt8(this, 155, "/Configuration/Settings/Connection/Set{0}/GPRS/KeywordType", 0));
                        AddSetting(new BlockElementString(this, 156, 15, "/Configuration/Settings/Connection/Set{0}/GPRS/KeywordText", string.Empty));
                        break;
                    }
                case connectionTypeSMS:
                    {
                        // The SMS fields reuse the offsets from 17: number 17-32, keyword type 33
                        // and keyword text 34-48; the SMS layout maps no bytes after that.
                        AddSetting(new BlockElementString(this, 17, 16, "/Configuration/Settings/Connection/Set{0}/SMS/Number", string.Empty));
                        AddSetting(new BlockElementUInt8(this, 33, "/Configuration/Settings/Connection/Set{0}/SMS/KeywordType", 0));
                        AddSetting(new BlockElementString(this, 34, 15, "/Configuration/Settings/Connection/Set{0}/SMS/KeywordText", string.Empty));
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Version 1 follows the same two-pass scheme as version 0, with a 99-byte block (9 + 2 * 45)
    /// whose GPRS layout has no APN, user or password.
    /// </summary>
    class Block9080_9087_V1 : Block
    {
        const byte connectionTypeGPRS = 0x00;
        const byte connectionTypeSMS = 0x01;

        public Block9080_9087_V1()
            : base(0x9080, 0x9087, 0x01, 9 + 2 * 45, AccessType.Exclusive)
        {
        }

        /// <summary>
        /// Same two-pass decode as version 0: Name and Type come first, then the layout picked by
        /// the decoded type.
        /// </summary>
        protected override bool BlockDecode(StorageBlock storage, Configuration configuration)
        {
            Clear();
            AddStaticSettings();
            if (!base.BlockDecode(storage, configuration))
            {
                return false;
            }
            if (!GetConnectionType(configuration, storage.Definition, out byte connectionType))
            {
                return false;
            }
            Clear();
            AddDynamicSettings(connectionType);
            return base.BlockDecode(storage, configuration);
        }

        protected override bool BlockEncode(Configuration configuration, StorageBlock storage)
        {
            if (!GetConnectionType(configuration, storage.Definition, out byte connectionType))
            {
                return false;
            }
            Clear();
            AddStaticSettings();
            AddDynamicSettings(connectionType);
            return base.BlockEncode(configuration, storage);
        }

        protected override void BlockPlausibility(Configuration configuration, StorageBlockDefinition storageBlockDefinition, CheckThoroughness thoroughness, Report report)
        {
            Clear();
            AddStaticSettings();
            if (GetConnectionType(configuration, storageBlockDefinition, out byte connectionType))
            {
                AddDynamicSettings(connectionType);
            }
            base.BlockPlausibility(configuration, storageBlockDefinition, thoroughness, report);
        }

        protected override bool BlockDefault(Configuration configuration, StorageBlockDefinition storageDefinition, bool overwrite)
        {
            Clear();
            AddStaticSettings();
            AddDynamicSettings(connectionTypeGPRS);
            AddDynamicSettings(connectionTypeSMS);
            return base.BlockDefault(configuration, storageDefinition, overwrite);
        }

        protected override bool BlockContains(ConfigurationFilterSet set, StorageBlockDefinition definition)
        {
            Clear();
            AddStaticSettings();
            AddDynamicSettings(connectionTypeGPRS);
            AddDynamicSettings(connectionTypeSMS);
            return base.BlockContains(set, definition);
        }

        internal override List<BlockElement> SettingList()
        {
            Clear();
            AddStaticSettings();
            AddDynamicSettings(connectionTypeGPRS);
            AddDynamicSettings(connectionTypeSMS);
            return base.SettingList();
        }

        private bool GetConnectionType(Configuration configuration, StorageBlockDefinition storageDefinition, out byte connectionType)
        {
            return configuration.GetByte(Configuration.BuildPath("/Configuration/Settings/Connection/Set{0}/Type", (storageDefinition.Id - IdLowest)), out connectionType) == null;
        }

        private void AddStaticSettings()
        {
            // These settings are not affected by conditions
            AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Connection/Set{0}/Name", string.Empty));
            AddSetting(new BlockElementUInt8(this, 16, "/Configuration/Settings/Connection/Set{0}/Type", 0, 0, 1));
        }

        private void AddDynamicSettings(byte connectionType)
        {
            switch (connectionType)
            {
                case connectionTypeGPRS:
                    {
                        // Without the APN and the credentials, Host moves up to 17-66, Port to
                        // 67-72, the keyword type to 73 and the keyword text to 74-88.
                        AddSetting(new BlockElementString(this, 17, 50, "/Configuration/Settings/Connection/Set{0}/GPRS/Host", string.Empty));
                        AddSetting(new BlockElementString(this, 67, 6, "/Configuration/Settings/Connection/Set{0}/GPRS/Port", string.Empty));
                        AddSetting(new BlockElementUInt8(this, 73, "/Configuration/Settings/Connection/Set{0}/GPRS/KeywordType", 0));
                        AddSetting(new BlockElementString(this, 74, 15, "/Configuration/Settings/Connection/Set{0}/GPRS/KeywordText", string.Empty));
                        break;
                    }
                case connectionTypeSMS:
                    {
                        // The SMS layout is byte for byte the same as in version 0.
                        AddSetting(new BlockElementString(this, 17, 16, "/Configuration/Settings/Connection/Set{0}/SMS/Number", string.Empty));
                        AddSetting(new BlockElementUInt8(this, 33, "/Configuration/Settings/Connection/Set{0}/SMS/KeywordType", 0));
                        AddSetting(new BlockElementString(this, 34, 15, "/Configuration/Settings/Connection/Set{0}/SMS/KeywordText", string.Empty));
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Version 2 drops the type switch and uses a fixed 68-byte layout of a 16-byte name, a 50-byte
    /// host and a numeric port, all registered once in the constructor.
    /// </summary>
    class Block9080_9087_V2 : Block
    {
        public Block9080_9087_V2()
            : base(0x9080, 0x9087, 0x02, 68)
        {
            AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Connection/Set{0}/Name", string.Empty));
            AddSetting(new BlockElementString(this, 16, 50, "/Configuration/Settings/Connection/Set{0}/BLE/Host", string.Empty));
            // The port is a big-endian 16-bit number in bytes 66 and 67, so port 8080 (0x1F90) is
            // stored as 0x1F followed by 0x90.
            AddSetting(new BlockElementUInt16(this, 66, ByteOrder.BigEndian, "/Configuration/Settings/Connection/Set{0}/BLE/Port", 0, 0, 65535));
        }
    }
}
