/*
 * Holds one fixed value of type String, Int32, Boolean or Byte[] together with a configuration
 * path, and writes it into a Configuration on request. Capability resolves the path for a concrete
 * storage block definition and picks the matching typed setter from the value's runtime type.
 * TypeDescription and ValueDescription turn the same value into short display text.
 */
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockCapability
    {
        readonly private IBlock block;
        readonly private String path;
        readonly private Object value;

        public String Path { get { return path; } }

        public Object Value { get { return value; } }

        /// <summary>
        /// Takes the runtime type name after its last dot, so System.Byte[] becomes Byte[], and
        /// shows (null) when no value is held.
        /// </summary>
        public virtual String TypeDescription
        {
            get
            {
                String result;
                if (value != null)
                {
                    result = value.GetType().ToString();
                    result = result.Substring(result.LastIndexOf('.') + 1);
                }
                else
                {
                    result = "(null)";
                }
                return result;
            }
        }

        public virtual String ValueDescription 
        { 
            get
            {
                if (value is Byte[])
                {
                    // Byte arrays are shown as hex with a 0x prefix; every other value uses its
                    // own ToString.
                    return "0x" + BinaryString.ToString(value as Byte[]);
                }
                else
                {
                    return value.ToString();
                }
            }
        }

        /// <summary>
        /// Only String, Int32, Boolean and Byte[] get past this check, and these are the four types
        /// Capability writes.
        /// </summary>
        public BlockCapability(IBlock block, String path, Object value)
        {
            if (!(value is String) && !(value is Int32) && !(value is Boolean) && !(value is Byte[]))
            {
                throw new NotSupportedException("The type" + value.GetType().Name +" is not supported");
            }

            this.block = block;
            this.path = path;
            this.value = value;
        }

        public Boolean Capability(StorageBlockDefinition definition, Configuration configuration)
        {
            String absolutePath = BuildAbsolutePath(definition);

            if (value is String)
            {
                configuration.SetString(absolutePath, value as String);
            }
            else if (value is Int32)
            {
                configuration.SetInt32(absolutePath, (Int32)value);
            }
            else if (value is Boolean)
            {
                configuration.SetBool(absolutePath, (Boolean)value);
            }
            else if (value is Byte[])
            {
                Byte[] bytes = value as Byte[];
                configuration.SetBinary(absolutePath, bytes, 0, bytes.Length);
            }
            else
            {
                return false;
            }
            return true;
        }

        internal String BuildAbsolutePath(StorageBlockDefinition definition) 
        {
            // The instance index is the definition id minus the owning block's lowest id, so the
            // first id of a range yields 0. This is the same rule BlockElement uses.
            return Configuration.BuildPath(this.path, definition.Id - block.IdLowest);
        }
    }
}
