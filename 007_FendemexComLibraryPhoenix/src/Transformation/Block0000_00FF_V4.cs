using System;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Represents a specific storage block 
    /// </summary>
    internal class Block0000_00FF_V4 : Block
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Block0000_00FF_V4"/> class.
        /// </summary>
        public Block0000_00FF_V4()
            : base(0, 255, 4, 12)
        {
            // Bundle type            
            AddSetting(new BlockElementBitfield(this, 0, 0, 5, "/Configuration/Settings/Bundle/Set{0}/Type", (byte)0, new byte[] { (byte)0, (byte)4, (byte)6, (byte)7, (byte)10, (byte)13, (byte)16, (byte)17, (byte)20, (byte)20,  (byte)22, (byte)22, (byte)27, (byte)27 }));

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

            // Fixtext type
            AddCapability("/Configuration/Capabilities/Bundle/Fixtext/TypeSize", 2);                         
        }        
    }    
}
