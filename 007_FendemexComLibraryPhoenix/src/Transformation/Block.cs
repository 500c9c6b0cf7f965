using System.Collections.Generic;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Base for the byte layout of one stored block or range of block ids, with one version and
    /// size. Every public operation first checks the definition matches and then runs the protected
    /// Block* rule under the optional lock.
    /// </summary>
    internal abstract class Block : IBlock
    {
        /// <summary>
        /// Provides access type.
        /// </summary>
        protected enum AccessType
        {
            /// <summary>
            /// Block instance is accessed without locking.
            /// </summary>
            Shared = 0,

            /// <summary>
            /// Access to the block instance is serialized by a lock.
            /// </summary>
            Exclusive = 1,
        }

        /// <summary>
        /// Lock for this instance.
        /// </summary>
        private readonly object exclusiveLock;

        /// <summary>
        /// Lowest ID this block handles.
        /// </summary>
        private readonly int idLowest;

        /// <summary>
        /// Highest ID this block handles.
        /// </summary>
        private readonly int idHighest;

        /// <summary>
        /// Version of the block's memory structure.
        /// </summary>
        private readonly int version;

        /// <summary>
        /// Byte-size of the block's memory structure.
        /// </summary>
        private readonly int size;

        /// <summary>
        /// List of Settings.
        /// </summary>
        private readonly List<BlockElement> settingList;

        /// <summary>
        /// List of fixed appended settings.
        /// </summary>
        private readonly List<BlockCapability> capabilityList;

        public int IdLowest => idLowest;

        public int IdHighest => idHighest;

        public int Version => version;

        public int Size => size;

        /// <summary>
        /// A single id is used as both lowest and highest.
        /// </summary>
        protected Block(int id, int version, int size)
            : this(id, id, version, size, AccessType.Shared)
        {
        }

        /// <summary>
        /// A single id given as <c>uint</c>.
        /// </summary>
        protected Block(uint blockType, int version, int size)
            : this((int)blockType, version, size)
        {
        }

        protected Block(int id, int version, int size, AccessType accessType)
            : this(id, id, version, size, accessType)
        {
        }

        protected Block(int idLowest, int idHighest, int version, int size)
            : this(idLowest, idHighest, version, size, AccessType.Shared)
        {
        }

        protected Block(int idLowest, int idHighest, int version, int size, AccessType accessType)
        {
            this.idLowest = idLowest;
            this.idHighest = idHighest;

            this.version = version;
            this.size = size;

            this.settingList = new List<BlockElement>();
            this.capabilityList = new List<BlockCapability>();

            // Only exclusive blocks get a lock object; shared blocks leave it null and the acquire
            // and release helpers do nothing.
            if (accessType == AccessType.Exclusive)
            {
                this.exclusiveLock = new object();
            }
            else
            {
                this.exclusiveLock = null;
            }
        }

        /// <summary>
        /// Acquires lock on object in case we use exclusive access.
        /// </summary>
        private void AcquireLock()
        {
            if (this.exclusiveLock != null)
            {
                System.Threading.Monitor.Enter(this.exclusiveLock);
            }
        }

        /// <summary>
        /// Releases lock on object in case we use exclusive access.
        /// </summary>
        private void ReleaseLock()
        {
            if (this.exclusiveLock != null)
            {
                System.Threading.Monitor.Exit(this.exclusiveLock);
            }
        }

        /// <summary>
        /// Adds a setting containing the storage location.
        /// </summary>
        /// <param name="element">Setting containing the location of the byte sequence.</param>
        protected void AddSetting(BlockElement element)
        {
            // Rejects elements that would read or write past the block size at construction time.
            // Example: an 8-byte string at offset 4 needs size at least 12.
            if ((element.Offset + element.Count) > this.Size)
            {
                throw new System.ArgumentOutOfRangeException("element", string.Format("The {0} at offset {1} exceeds Block {2:X4}", element.GetType().Name, element.Offset, this.IdLowest));
            }

            this.settingList.Add(element);
        }

        /// <summary>
        /// Adds a capability for a custom default value.
        /// <example>AddCapability("/Capabilities/Text/NameLength", 16)</example>
        /// </summary>
        /// <param name="path">Absolute path to the setting.</param>
        /// <param name="value">Default value to apply.</param>
        protected void AddCapability(string path, object value)
        {
            this.capabilityList.Add(new BlockCapability(this, path, value));
        }

        /// <summary>
        /// Adds a capability holding a list of bytes, stored as binary. Two bytes at least, so a
        /// single number still goes to the overload above.
        /// <example>AddCapability("/Capabilities/Guard/Mode3/DisabledMenu", 36, 52)</example>
        /// </summary>
        /// <param name="path">Absolute path to the setting.</param>
        /// <param name="value0">First byte.</param>
        /// <param name="value1">Second byte.</param>
        /// <param name="values">Further bytes.</param>
        protected void AddCapability(string path, byte value0, byte value1, params byte[] values)
        {
            var list = new List<byte> { value0, value1 };
            list.AddRange(values);
            this.AddCapability(path, list.ToArray());
        }

        /// <summary>
        /// Clears all settings an capabilities for this block.
        /// </summary>
        protected void Clear()
        {
            this.settingList.Clear();
            this.capabilityList.Clear();
        }

        /// <summary>
        /// Implements the decoding rules for this block element set.
        /// </summary>
        /// <param name="storage">Container to load and store data.</param>
        /// <param name="configuration">Container to store settings.</param>
        /// <returns><c>true</c> if block was decoded successfully; <c>false</c> otherwise.</returns>
        protected virtual bool BlockDecode(StorageBlock storage, Configuration configuration)
        {
            // Elements are decoded in list order, and the result is always true once the
            // definition matched.
            foreach (BlockElement setting in this.settingList)
            {
                setting.Decode(storage, configuration);
            }

            return true;
        }

        /// <summary>
        /// Implements the encoding rules for this block element set.
        /// </summary>
        /// <param name="configuration">Container to load settings.</param>
        /// <param name="storage">Container to store data.</param>
        /// <returns><c>true</c> if any element changed the storage; <c>false</c> otherwise.</returns>
        protected virtual bool BlockEncode(Configuration configuration, StorageBlock storage)
        {
            var changed = false;

            foreach (BlockElement setting in this.settingList)
            {
                // |= runs every element even after one reported a change.
                changed |= setting.Encode(configuration, storage);
            }

            return changed;
        }

        /// <summary>
        /// Implements the capability (fixation) rules for this block element set.
        /// </summary>
        /// <param name="definition">The byte-structure of this block.</param>
        /// <param name="configuration">Container to store capabilities and fix settings.</param>
        /// <returns><c>true</c> if any capability changed the configuration; <c>false</c> otherwise.</returns>
        protected virtual bool BlockCapability(StorageBlockDefinition definition, Configuration configuration)
        {
            var changed = false;

            foreach (BlockCapability element in this.capabilityList)
            {
                // Every capability is applied; the result reports whether any changed the
                // configuration.
                changed |= element.Capability(definition, configuration);
            }

            return changed;
        }

        /// <summary>
        /// Implements the capability (fetch) rules for this block element set.
        /// </summary>
        /// <param name="definition">The byte-structure of this block.</param>
        /// <param name="path">Path to find default value for.</param>
        /// <param name="value">If this function retruns <c>true</c>, <c>value</c> contains the default value for the given path, <c>null</c> otherwise.</param>
        /// <returns><c>true</c> if a capability for the path was found; <c>false</c> otherwise.</returns>
        protected virtual bool BlockCapability(StorageBlockDefinition definition, string path, out object value)
        {
            foreach (BlockCapability element in this.capabilityList)
            {
                // The first capability whose absolute path equals the path wins.
                if (path.Equals(element.BuildAbsolutePath(definition)))
                {
                    value = element.Value;
                    return true;
                }
            }

            value = null;
            return false;
        }

        /// <summary>
        /// Implements the plausibility check rules for this block element set.
        /// </summary>
        /// <param name="configuration">Container to load settings.</param>
        /// <param name="storageBlockDefinition">Block definition for this block element set.</param>
        /// <param name="thoroughness">Information, how all settings should be checked.</param>
        /// <param name="report">Container to append check-results.</param>
        protected virtual void BlockPlausibility(Configuration configuration, StorageBlockDefinition storageBlockDefinition, CheckThoroughness thoroughness, Report report)
        {
            // Thoroughness is a flag set, so element checks and relation checks can run
            // independently or together.
            if ((thoroughness & CheckThoroughness.Block) != 0)
            {
                foreach (BlockElement setting in this.settingList)
                {
                    setting.Plausibility(configuration, storageBlockDefinition, report);
                }
            }

            if ((thoroughness & CheckThoroughness.Relation) != 0)
            {
                this.Relation(configuration, storageBlockDefinition, report);
            }
        }

        /// <summary>
        /// Implements the default settings rules for this block element set.
        /// </summary>
        /// <param name="configuration">Container to store settings.</param>
        /// <param name="storageDefinition">Block definition for this block element set.</param>
        /// <param name="overwrite">Decides rather to apply default settings to all settings or just unset ones.</param>
        /// <returns><c>true</c> if default settings were applied; <c>false</c> otherwise.</returns>
        protected virtual bool BlockDefault(Configuration configuration, StorageBlockDefinition storageDefinition, bool overwrite)
        {
            // Each element decides for itself whether to keep an existing value when overwrite is
            // false; the return value is always true.
            foreach (BlockElement setting in this.settingList)
            {
                setting.Default(configuration, storageDefinition, overwrite);
            }

            return true;
        }

        /// <summary>
        /// Implements the contains rules for this block element set.
        /// </summary>
        /// <param name="set">Contains fields to store results in.</param>
        /// <param name="definition">Block definition for this block element set.</param>
        /// <returns><c>true</c> if any element path matches the set; <c>false</c> otherwise.</returns>
        protected virtual bool BlockContains(ConfigurationFilterSet set, StorageBlockDefinition definition)
        {
            foreach (BlockElement element in this.settingList)
            {
                // Stops at the first matching path.
                if (set.Match(element.BuildAbsolutePath(definition)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Implements the path-resolver for this block element set.
        /// </summary>
        /// <param name="set">Container with fields to match.</param>
        /// <param name="definition">Block definition for this block element set.</param>
        /// <returns>List of matching paths.</returns>
        protected virtual ICollection<string> BlockGetPaths(ConfigurationFilterSet set, StorageBlockDefinition definition)
        {
            ICollection<string> list = new List<string>();

            foreach (BlockElement element in this.settingList)
            {
                var path = element.BuildAbsolutePath(definition);
                if (set.Match(path))
                {
                    list.Add(path);
                }
            }

            return list;
        }

        /// <summary>
        /// Implements the relation rules for this block element set.
        /// </summary>
        /// <param name="configuration">Container to load settings.</param>
        /// <param name="storageDefinition">Block definition for this block element set.</param>
        /// <param name="report">Container to store check-results in.</param>
        protected virtual void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
        }

        /// <summary>
        /// Gets the current element's relative index inside this block
        /// with respect to its begin and end offset.
        /// <list type=”quote”>
        ///     <item>If <c>BeginOffset</c>=<c>0x0000</c>, and <c>EndOffset</c>=<c>0x00FF</c>, an <c>Element</c> with
        /// <c>Offset</c>=<c>0x00</c> results in <c>RelativeIndex</c>=<c>0x00</c>.</item>
        ///     <item>If <c>BeginOffset</c>=<c>0x0200</c>, and <c>EndOffset</c>=<c>0x02FF</c>, an <c>Element</c> with
        /// <c>Offset</c>=<c>0x00</c> results in <c>RelativeIndex</c>=<c>0x02</c>.</item>
        /// </list>
        /// </summary>
        protected int RelativeIndex(StorageBlockDefinition definition)
        {
            // For a range block, the distance from the lowest id. Example: definition id 0x0003 in
            // a block starting at 0x0000 gives 3.
            return definition.Id - this.IdLowest;
        }

        public static string Path(string pathTemplate, params object[] index)
        {
            // Fills the "{0}" in templates such as ".../Set{0}/Type".
            return string.Format(pathTemplate, index);
        }

        /// <summary>
        /// Generates a descriptive single-line string for this block element set.
        /// </summary>
        /// <returns>A descriptive <c>string</c>.</returns>
        public override string ToString()
        {
            if (this.IdLowest == this.IdHighest)
            {
                return string.Format("Block {0:X4} V{1} ({2} Bytes)", this.IdLowest, this.Version, this.Size);
            }

            return string.Format("Block {0:X4}-{1:X4} V{2} ({3} Bytes)", this.IdLowest, this.IdHighest, this.Version, this.Size);
        }

        /// <summary>
        /// Decodes the given block and transforms it to configuration settings.
        /// </summary>
        /// <param name="storage">Container to load and store data.</param>
        /// <param name="configuration">Container to store settings.</param>
        /// <returns><c>true</c> if block was decoded successfully; <c>false</c> otherwise.</returns>
        public bool Decode(StorageBlock storage, Configuration configuration)
        {
            // A definition of another id, version or size is ignored and reported as false instead
            // of being decoded with the wrong layout.
            if (!this.Check(storage.Definition))
            {
                return false;
            }

            try
            {
                // The lock is taken inside try; if Enter itself throws, finally still calls Exit
                // on a lock not held.
                this.AcquireLock();
                return this.BlockDecode(storage, configuration);
            }
            finally
            {
                this.ReleaseLock();
            }
        }

        /// <summary>
        /// Encodes the given configuration-block to a storage.
        /// </summary>
        /// <param name="configuration">A representation of a configuration-block.</param>
        /// <param name="storage">Container to store data.</param>
        /// <returns><c>true</c> if the storage was changed; <c>false</c> otherwise.</returns>
        public bool Encode(Configuration configuration, StorageBlock storage)
        {
            if (!this.Check(storage.Definition))
            {
                return false;
            }

            try
            {
                this.AcquireLock();
                return this.BlockEncode(configuration, storage);
            }
            finally
            {
                this.ReleaseLock();
            }
        }

        /// <summary>
        /// Apply fixation to unchangeable configuration.
        /// </summary>
        /// <param name="definition">Storage definition.</param>
        /// <param name="configuration">Configuration to apply settings to.</param>
        /// <returns><c>true</c> if fixation was applied, <c>false</c> otherwise.</returns>
        public bool Capability(StorageBlockDefinition definition, Configuration configuration)
        {
            if (!this.Check(definition))
            {
                return false;
            }

            try
            {
                this.AcquireLock();
                return this.BlockCapability(definition, configuration);
            }
            finally
            {
                this.ReleaseLock();
            }
        }

        /// <summary>
        /// Gets the default settings value for a given path.
        /// </summary>
        /// <param name="definition">Block definition to build path from.</param>
        /// <param name="path">Absolute path to search capability for.</param>
        /// <param name="value">Contains value of path, if <c>true</c> is returned, <c>null</c> otherwise.</param>
        /// <returns><c>true</c> if path was found, <c>false</c> otherwise.</returns>
        public bool Capability(StorageBlockDefinition definition, string path, out object value)
        {
            if (!this.Check(definition))
            {
                value = null;
                return false;
            }

            try
            {
                this.AcquireLock();
                return this.BlockCapability(definition, path, out value);
            }
            finally
            {
                this.ReleaseLock();
            }
        }

        /// <summary>
        /// Implements the plausibility check for this block element set.
        /// </summary>
        /// <param name="configuration">Container to load settings.</param>
        /// <param name="storageBlockDefinition">Block definition for this block element set.</param>
        /// <param name="thoroughness">Information, how all settings should be checked.</param>
        /// <param name="report">Container to store check-results in.</param>
        public void Plausibility(Configuration configuration, StorageBlockDefinition storageBlockDefinition, CheckThoroughness thoroughness, Report report)
        {
            if (!this.Check(storageBlockDefinition))
            {
                return;
            }

            try
            {
                this.AcquireLock();
                this.BlockPlausibility(configuration, storageBlockDefinition, thoroughness, report);
            }
            finally
            {
                this.ReleaseLock();
            }
        }

        /// <summary>
        /// Sets default settings for this block element set only, where a specific setting has not been set before.
        /// </summary>
        /// <param name="configuration">A representation of a configuration-block to store settings in.</param>
        /// <param name="storageDefinition">Block definition for this block element set.</param>
        /// <param name="overwrite">If set all settings are overwritten, otherwise only unset settings are set.</param>
        /// <returns><c>true</c> if default settings were applied; <c>false</c> otherwise.</returns>
        public bool Default(Configuration configuration, StorageBlockDefinition storageDefinition, bool overwrite)
        {
            if (!this.Check(storageDefinition))
            {
                return false;
            }

            try
            {
                this.AcquireLock();
                return this.BlockDefault(configuration, storageDefinition, overwrite);
            }
            finally
            {
                this.ReleaseLock();
            }
        }

        /// <summary>
        /// Checks rather a block element set has a configuration-setting (must not be empty).
        /// </summary>
        /// <param name="set">Container to store matches in.</param>
        /// <param name="definition">Block definition for this block element set.</param>
        /// <returns><c>true</c> if any element path matches the set; <c>false</c> otherwise.</returns>
        public bool Contains(ConfigurationFilterSet set, StorageBlockDefinition definition)
        {
            if (!this.Check(definition))
            {
                return false;
            }

            try
            {
                this.AcquireLock();
                return this.BlockContains(set, definition);
            }
            finally
            {
                this.ReleaseLock();
            }
        }

        /// <summary>
        /// Gets a list of matching paths for this block element set.
        /// </summary>
        /// <param name="set">Container with matching fields.</param>
        /// <param name="definition">Block definition for this block element set.</param>
        /// <returns>List of matching paths.</returns>
        public ICollection<string> GetPaths(ConfigurationFilterSet set, StorageBlockDefinition definition)
        {
            if (!this.Check(definition))
            {
                // A mismatched definition yields an empty new list, never null.
                return new List<string>();
            }

            try
            {
                this.AcquireLock();
                return this.BlockGetPaths(set, definition);
            }
            finally
            {
                this.ReleaseLock();
            }
        }

        /// <summary>
        /// Checks rather block-id, version, and size match.
        /// </summary>
        /// <returns><c>true</c> if block id, version and size match; <c>false</c> otherwise.</returns>
        public bool Check(StorageBlockDefinition definition)
        {
            // All four must match: id within range, same version and exact size, so blocks of the
            // same id with different versions can be told apart.
            return definition.Id >= this.idLowest
                && definition.Id <= this.idHighest
                && definition.Version == this.version
                && definition.Size == this.size;
        }

        internal virtual List<BlockElement> SettingList()
        {
            // Returns the live list, not a copy; changes by callers affect this block.
            return this.settingList;
        }

        internal virtual List<BlockCapability> CapabilityList()
        {
            return this.capabilityList;
        }
    }
}
