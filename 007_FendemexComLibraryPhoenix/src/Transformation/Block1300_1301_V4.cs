/*
 * Lays out a 21-byte charger name at offset 0 and then 2-bit Bundle fields packed four to a byte
 * from byte 21. With Size 85 the 64 bytes hold 256 fields, so Bundle255 ends in byte 84 at shift
 * 6. The Masks capability of 2 equals the field width.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block1300_1301_V4 : Block
    {
        public Block1300_1301_V4() : base(0x1300, 0x1301, 4, 85) //Size 16*4+21
        {
            AddSetting(new BlockElementString(this, 0, 21, "/Configuration/Settings/Profile/Charger/Set{0}/Name", "Charger"));

            for (var i = 0; i < (Size - 21) * 4; i++)
            {
                var index = 21 + i / 4;
                var shift = (i % 4) * 2;
                AddSetting(new BlockElementBitfield(this, index, shift, 2, String.Format("/Configuration/Settings/Profile/Charger/Set{0}/Bundle{1}", "{0}", i), 0, 0, 2));
            }

            AddCapability("/Configuration/Capabilities/Profile/Charger/Name/Length", 21);
            AddCapability("/Configuration/Capabilities/Profile/Charger/Masks", 2);
        }
    }
}
