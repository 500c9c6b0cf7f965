using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Base class for all block elements
    /// </summary>
    /// <remarks>
    /// A block element encapsulate the data decoding and the plausibility checking for a section
    /// within a datablock. It allows to specify the offset of the data within the data block, the
    /// target path within the configuration structure and default/init data as well as min/max
    /// values for the data. The target file path will be prepended with an instance id when
    /// the file path contains a {0}-placeholder
    /// </remarks>
    internal abstract class BlockElement
    {
        readonly protected IBlock block;
        readonly protected int offset;
        readonly protected int count;
        readonly protected String path;

        public int Offset { get { return offset; } }

        public string Path { get { return path; } }

        public int Count { get { return count; } }

        public virtual String TypeDescription
        {
            get
            {
                String name = GetType().ToString();
                String result = name.Substring(name.LastIndexOf('.') + 1);
                return result.Replace("BlockElement", "");
            }
        }

        public virtual String RangeDescription
        {
            get
            {
                return "";
            }
        }

        public virtual String DefaultDescription
        {
            get
            {
                return "";
            }
        }

        protected BlockElement(
            IBlock block,
            int offset, int count, 
            String path)
        {
            this.block = block;
            this.offset = offset;
            this.count = count;
            this.path = path;
        }

        internal String BuildAbsolutePath(StorageBlockDefinition definition)
        {
            // The index is the definition id minus the lowest id. Paths without a {0} placeholder
            // are presumably left unchanged.
            return Configuration.BuildPath(this.path, definition.Id - block.IdLowest);
        }

        public abstract void Decode(StorageBlock storage, Configuration configuration);

        public abstract Boolean Encode(Configuration configuration, StorageBlock storage);

        public abstract void Plausibility(Configuration configuration, StorageBlockDefinition storageDefinition, Report report);

        public abstract void Default(Configuration configuration, StorageBlockDefinition storageDefinition, Boolean overwrite);

        public override string ToString()
        {
            return String.Format("{0} at offset {1}", TypeDescription, Offset);
        }
    }
}
