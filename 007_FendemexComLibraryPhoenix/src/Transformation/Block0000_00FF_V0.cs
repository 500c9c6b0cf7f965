using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Represents a specific storage block 
    /// </summary>
    internal class Block0000_00FF_V0 : Block
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Block0000_00FF_V0"/> class.
        /// </summary>
        public Block0000_00FF_V0()
            : base(0, 255, 0, 13)
        {
            // Bundle type
            AddSetting(new BlockElementBitfield(this, 0, 0, 3, Path(SettingsPathTemplates.BundleType), (byte)0, new byte[] { (byte)0, (byte)2, (byte)4, (byte)4, (byte)6, (byte)7, (byte)10, (byte)13 }));

            // Storage
            AddSetting(new BlockElementBitfield(this, 0, 3, 3, Path(SettingsPathTemplates.BundleStorage), (byte)0, (byte)0, (byte)2));

            // Cryptokey
            AddSetting(new BlockElementBitfield(this, 1, 0, 6, Path(SettingsPathTemplates.BundleCryptokey), (byte)0, (byte)0, (byte)32));

            // Priority
            AddSetting(new BlockElementBitfield(this, 1, 6, 1, Path(SettingsPathTemplates.BundlePriority), (byte)0, (byte)0, (byte)1));
            
            // Fixtext            
            AddSetting(new BlockElementUInt16(this, 2, ByteOrder.BigEndian, Path(SettingsPathTemplates.BundleFixtext), (ushort)0xFFFF, new ushort[] { 0x0000, 0x00FF, 0xFFFF, 0xFFFF }));

            // Name
            AddSetting(new BlockElementString(this, 4, 8, Path(SettingsPathTemplates.BundleName), string.Empty));            

            // Fixtext type
            AddCapability(SettingsPathTemplates.BundleFixtextTypeSize, 1);
        }
    }    
}
