/*
 * Declares the same layout as Block0000_00FF_V3 for bytes 0 to 11. That includes the five-bit type
 * under the TypeBundle path with the same value list, and the Fixtext TypeSize capability of 2.
 * Byte 12 differs: it has no MelodyMode element and keeps Recording at position 2. Type there is a
 * two-bit field with a value list instead of a one-bit flag. This class does not override
 * Relation, so it adds only element definitions.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Represents a specific storage block 
    /// </summary>
    internal class Block0000_00FF_V5 : Block
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Block0000_00FF_V5"/> class.
        /// </summary>
        public Block0000_00FF_V5()
            : base(0, 255, 5, 13)
        {
            // Bundle type
            AddSetting(new BlockElementBitfield(this, 0, 0, 5, "/Configuration/Settings/Bundle/Set{0}/TypeBundle", (byte)0, new byte[] { (byte)0, (byte)2, (byte)4, (byte)4, (byte)6, (byte)7, (byte)10, (byte)12, (byte)16, (byte)17, (byte)20, (byte)20, (byte)22, (byte)22, (byte)27, (byte)27 }));

            // Storage
            AddSetting(new BlockElementBitfield(this, 0, 5, 3, "/Configuration/Settings/Bundle/Set{0}/Storage", (byte)0, (byte)0, (byte)2));

            // Cryptokey
            AddSetting(new BlockElementBitfield(this, 1, 0, 6, "/Configuration/Settings/Bundle/Set{0}/Cryptokey", (byte)0, (byte)0, (byte)32));

            // Priority
            AddSetting(new BlockElementBitfield(this, 1, 6, 1, "/Configuration/Settings/Bundle/Set{0}/Priority", (byte)0, (byte)0, (byte)1));
            
            // Fixtext            
            AddSetting(new BlockElementUInt16(this, 2, ByteOrder.BigEndian, "/Configuration/Settings/Bundle/Set{0}/Fixtext", (ushort)0xFFFF, new ushort[] { 0x0000, 0x00FF, 0xFFFF, 0xFFFF }));

            // Name
            AddSetting(new BlockElementString(this, 4, 8, "/Configuration/Settings/Bundle/Set{0}/Name", string.Empty));

            // Special settings
            AddSetting(new BlockElementBitfield(this, 12, 2, 1, "/Configuration/Settings/Bundle/Set{0}/Recording", (byte)1, (byte)0, (byte)1));
            // Type follows Recording in byte 12 with third argument 3, width 2 and default 1. It
            // takes the list {0, 1, 3, 3} rather than a separate minimum and maximum.
            AddSetting(new BlockElementBitfield(this, 12, 3, 2, "/Configuration/Settings/Bundle/Set{0}/Type", (byte)1, new byte[] { (byte)0, (byte)1, (byte)3, (byte)3 }));

            // Fixtext type
             AddCapability("/Configuration/Capabilities/Bundle/Fixtext/TypeSize", 2);
        }        
    }    
}
