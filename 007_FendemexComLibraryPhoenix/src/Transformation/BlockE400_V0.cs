/*
 * Packs five 2-bit BLE customization settings into a 2-byte block. Startup, operation, display and
 * melody assignment occupy bits 0-1, 2-3, 4-5 and 6-7 of byte 0, and melody definition occupies
 * bits 0-1 of byte 1.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockE400_V0 : Block
    {
        public BlockE400_V0()
            : base(DataBlockId.BleCustomization, 0, 2)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 2, "/Configuration/Settings/BLE/Customization/Startup", 0));
            AddSetting(new BlockElementBitfield(this, 0, 2, 2, "/Configuration/Settings/BLE/Customization/Operation", 0));
            AddSetting(new BlockElementBitfield(this, 0, 4, 2, "/Configuration/Settings/BLE/Customization/Display", 0));
            AddSetting(new BlockElementBitfield(this, 0, 6, 2, "/Configuration/Settings/BLE/Customization/Melody/Assignment", 0));
            // Each field allows 0 to 3 (2^2 - 1). The upper six bits of byte 1 belong to no
            // element.
            AddSetting(new BlockElementBitfield(this, 1, 0, 2, "/Configuration/Settings/BLE/Customization/Melody/Definition", 0));
        }
    }
}
