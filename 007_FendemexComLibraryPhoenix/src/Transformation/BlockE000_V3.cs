/*
 * Version 3 of the service settings layout is 27 bytes long. It matches version 0 for bytes 0 to
 * 24, including the 3-bit quartz field in byte 22, and appends one-byte subprint print and item
 * indexes at offsets 25 and 26.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockE000_V3 : Block
    {
        public BlockE000_V3()
            : base(DataBlockId.ServiceSettings, 3, 27)
        {
            AddSetting(new BlockElementString(this, 0, 6, "/Configuration/Settings/Service/RepairNumber", String.Empty));
            AddSetting(new BlockElementString(this, 6, 5, "/Configuration/Settings/Service/OrderProject", String.Empty));
            AddSetting(new BlockElementString(this, 11, 5, "/Configuration/Settings/Service/OrderNumber", String.Empty));
            AddSetting(new BlockElementString(this, 16, 4, "/Configuration/Settings/Service/OrderCount", String.Empty));
            AddSetting(new BlockElementString(this, 20, 1, "/Configuration/Settings/Service/PrintIndex", String.Empty));
            AddSetting(new BlockElementString(this, 21, 1, "/Configuration/Settings/Service/ItemIndex", String.Empty));
            // Only bits 0 to 2 of byte 22 belong to this value, with range 0 to 7, and encoding
            // keeps the upper five bits unchanged.
            AddSetting(new BlockElementBitfield(this, 22, 0, 3, "/Configuration/Settings/Service/QuarzType", 0));
            AddSetting(new BlockElementUInt8(this, 23, "/Configuration/Settings/Service/ProductionVersion/Major", 0));
            AddSetting(new BlockElementUInt8(this, 24, "/Configuration/Settings/Service/ProductionVersion/Minor", 0));
            // The subprint indexes use their own paths, so they never overwrite the main print and
            // item indexes taken from bytes 20 and 21.
            AddSetting(new BlockElementString(this, 25, 1, "/Configuration/Settings/Service/Subprint/PrintIndex", String.Empty));
            AddSetting(new BlockElementString(this, 26, 1, "/Configuration/Settings/Service/Subprint/ItemIndex", String.Empty));
        }
    }
}
