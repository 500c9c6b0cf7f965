/*
 * Lays out a 21-byte charger name at offset 0 and then 4-bit Bundle fields packed two to a byte
 * from byte 21. With Size 149 the 128 bytes hold 256 fields, so Bundle5 lands in byte 23 at shift
 * 4. The Masks capability of 4 equals this wider field.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block1300_1301_V5 : Block
    {
        public Block1300_1301_V5() : base(0x1300, 0x1301, 5, 149) //Size 32*4+21
        {
            AddSetting(new BlockElementString(this, 0, 21, "/Configuration/Settings/Profile/Charger/Set{0}/Name", "Charger"));

            for (var i = 0; i < (Size - 21) * 2; i++)
            {
                var index = 21 + i / 2;
                var shift = (i % 2) * 4;
                AddSetting(new BlockElementBitfield(this, index, shift, 4, String.Format("/Configuration/Settings/Profile/Charger/Set{0}/Bundle{1}", "{0}", i), 0, 0, 4));
            }

            AddCapability("/Configuration/Capabilities/Profile/Charger/Name/Length", 21);
            AddCapability("/Configuration/Capabilities/Profile/Charger/Masks", 4);
        }
    }
}
