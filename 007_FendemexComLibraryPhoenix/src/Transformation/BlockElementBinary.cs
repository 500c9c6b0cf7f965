/*
 * Copies a fixed span of raw bytes between a storage block and one binary configuration value,
 * with an init byte array as fallback and default. Decode copies count bytes from the offset into
 * the configuration. Encode writes the configured bytes, or init when the configuration read
 * returns an issue, and marks the span as handled and as selected or not. Plausibility reports
 * nothing for this element, while Default writes init where no value exists or when told to
 * overwrite.
 */
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Element for binary data
    /// </summary>
    internal class BlockElementBinary : BlockElement
    {
        /// <summary>
        /// Holds the fallback and default bytes. When given as an array it may be shorter than
        /// count but never longer.
        /// </summary>
        readonly private Byte[] init;

        /// <summary>
        /// Returns Type and Count
        /// </summary>
        public override string TypeDescription
        {
            get
            {
                String n = GetType().ToString();
                n = n.Substring(n.LastIndexOf('.') + 1);
                // For a 20-byte element this yields Binary [20].
                return n.Replace("BlockElement", "") + " [" + count + "]";
            }
        }

        /// <summary>
        /// Returns the init data as hex string
        /// </summary>
        public override String DefaultDescription
        {
            get
            {
                // The init bytes are shown as a hex string with a 0x prefix.
                return "0x" + BinaryString.ToString(init);
            }
        }

        public BlockElementBinary(
            IBlock block,
            int offset, int count, 
            String path, 
            Byte init) : base(block, offset, count, path)
        {
            // The single init byte is repeated count times, so this form always fills the whole
            // element.
            this.init = new Byte[count];
            for(Int32 i =0; i < count; i++)
            {
                this.init[i] = init;
            }
        }

        /// <summary>
        /// Without init all count bytes default to 0.
        /// </summary>
        public BlockElementBinary(
            IBlock block,
            int offset, int count,
            String path) : this(block, offset, count, path, (Byte)0)
        {
        }

        /// <summary>
        /// Offset and count given as <c>uint</c>.
        /// </summary>
        public BlockElementBinary(
            IBlock block,
            uint offset, uint count,
            String path,
            Byte[] init) : this(block, (int)offset, (int)count, path, init)
        {
        }

        public BlockElementBinary(
            IBlock block,
            int offset, int count,
            String path,
            params Byte[] init) : base(block, offset, count, path)
        {
            // The caller's array is kept as given rather than padded to count.
            this.init = init;

            // A shorter init array is allowed. In that case Encode copies only init.Length bytes,
            // and the rest of the span keeps whatever the storage buffer already held.
            if (init.Length > count)
            {
                throw new BlockElementInvalidException("Init data array for '" + path + "' may not be longer as the binary element");
            }
        }

        public override void Decode(StorageBlock storage, Configuration configuration)
        {
            // Decode always takes exactly count bytes starting at offset, whatever length init
            // has.
            configuration.SetBinary(BuildAbsolutePath(storage.Definition), storage.Data, offset, count);
        }

        public override bool Encode(Configuration configuration, StorageBlock storage)
        {
            Byte[] data;
            Boolean selected = true;
            // A non-null result is an issue; the init bytes are then written instead and the span
            // is marked as not selected.
            if (configuration.GetBinary(BuildAbsolutePath(storage.Definition), out data) != null)
            {
                data = this.init;
                selected = false;
            }

            // Copying at most count bytes keeps a longer configured array out of the following
            // bytes, while a shorter one writes only its own length.
            Array.Copy(data, 0, storage.Data, offset, Math.Min(this.count, data.GetLength(0)));
            storage.SetHandledData(offset, this.count, true);
            storage.SetSelectedData(offset, this.count, selected);
            return selected;
        }

        public override void Plausibility(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // Nothing to do here
        }

        public override void Default(Configuration configuration, StorageBlockDefinition storageDefinition, Boolean overwrite)
        {
            String absolutePath = BuildAbsolutePath(storageDefinition);
            // With overwrite false an existing value is kept, so defaults only fill paths that are
            // absent.
            if (overwrite || !configuration.Exists(absolutePath))
            {
                configuration.SetBinary(absolutePath, init, 0, init.Length);
            }
        }
    }
}
