/*
 * Lays out a 21-byte charger name at offset 0 and then 2-bit Bundle fields packed four to a byte
 * from byte 21. With Size 53 that is 32 bytes and 128 fields, so Bundle5 lands in byte 22 at shift
 * 2. Formatting with "{0}" as the first argument keeps a literal {0} placeholder in the Set part
 * of each path.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block1300_1301_V3 : Block
    {
        public Block1300_1301_V3() : base(0x1300, 0x1301, 3, 53) //Size 8*4+21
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
