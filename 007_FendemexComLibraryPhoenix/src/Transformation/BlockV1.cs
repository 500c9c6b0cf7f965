/*
 * Declares three layouts of the block range 0x0000 through 0x00FF that differ in version and byte
 * size: version 0 has 12 bytes, version 1 has 11 and version 2 has 10. Each constructor registers
 * its elements with AddSetting, which throws when an element reaches past the size, and one
 * capability with AddCapability. The base Block then walks these lists to decode, encode, apply
 * defaults and run checks. Block.Check demands an equal version and size, so a storage definition
 * is handled by at most one of these classes.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Settings encoded in block <c>0000<c/>.
    /// Definition: V0
    /// </summary>
    class Block0000_00FF_V0 : Block
    {
        /// <summary>
        /// Settings encoded in block <c>0000<c/>.
        /// Definition: V0
        /// </summary>
        public Block0000_00FF_V0() : base(0x0000, 0x00FF, 0x00, 12)
        {
            // Every path carries a {0} placeholder, so one element list serves all 256 block IDs
            // in the range.
            this.AddSetting(new BlockElementBitfield(this, 0x00, 0, 5, "/Configuration/Settings/Bundle/Set{0}/Type", 0x00, 0x00, 0x07, 0x0A, 0x0D, 0x10, 0x11, 0x14, 0x14, 0x1B, 0x1B));
            this.AddSetting(new BlockElementBitfield(this, 0x00, 5, 3, "/Configuration/Settings/Bundle/Set{0}/Storage", 0x00, 0x00, 0x02));
            this.AddSetting(new BlockElementBitfield(this, 0x01, 0, 4, "/Configuration/Settings/Bundle/Set{0}/Melody", 0x00, 0x00, 0x0F));
            this.AddSetting(new BlockElementBitfield(this, 0x01, 4, 1, "/Configuration/Settings/Bundle/Set{0}/Priority", 0x00, 0x00, 0x01));
            this.AddSetting(new BlockElementBitfield(this, 0x02, 0, 6, "/Configuration/Settings/Bundle/Set{0}/Cryptokey", 0x00, 0x00, 0x20));
            this.AddSetting(new BlockElementUInt8(this, 0x03, "/Configuration/Settings/Bundle/Set{0}/Fixtext", 0xFF, 0x00, 0x7F, 0xFF, 0xFF));
            // Taking 8 as the string's byte count, 0x04 + 8 = 12 equals the block size, so Name
            // fills the last bytes; moving or lengthening it makes AddSetting throw
            // ArgumentOutOfRangeException in this constructor.
            this.AddSetting(new BlockElementString(this, 0x04, 8, "/Configuration/Settings/Bundle/Set{0}/Name", string.Empty));
            // 0x01 is an int literal, so this call goes to the object overload and stores a boxed
            // int; the byte overload needs at least two bytes.
            this.AddCapability("/Configuration/Capabilities/Bundle/Fixtext/TypeSize", 0x01);
        }
    }

    /// <summary>
    /// Settings encoded in block <c>0000<c/>.
    /// Definition: V1
    /// </summary>
    class Block0000_00FF_V1 : Block
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Block0000_00FF_V1"/> class.
        /// Settings encoded in block <c>0000<c/>.
        /// Definition: V1
        /// </summary>
        public Block0000_00FF_V1() : base(0x0000, 0x00FF, 0x01, 11)
        {
            // Type's trailing value list differs from version 0 only by the extra 0x16, 0x16 pair.
            this.AddSetting(new BlockElementBitfield(this, 0x00, 0, 5, "/Configuration/Settings/Bundle/Set{0}/Type", 0x00, 0x00, 0x07, 0x0A, 0x0D, 0x10, 0x11, 0x14, 0x14, 0x16, 0x16, 0x1B, 0x1B));
            this.AddSetting(new BlockElementBitfield(this, 0x00, 5, 3, "/Configuration/Settings/Bundle/Set{0}/Storage", 0x00, 0x00, 0x02));
            // Compared with version 0, Melody is gone and Cryptokey and Priority share offset
            // 0x01, which moves Fixtext and Name down by one byte.
            this.AddSetting(new BlockElementBitfield(this, 0x01, 0, 6, "/Configuration/Settings/Bundle/Set{0}/Cryptokey", 0x00, 0x00, 0x20));
            this.AddSetting(new BlockElementBitfield(this, 0x01, 6, 1, "/Configuration/Settings/Bundle/Set{0}/Priority", 0x00, 0x00, 0x01));
            this.AddSetting(new BlockElementUInt8(this, 0x02, "/Configuration/Settings/Bundle/Set{0}/Fixtext", 0xFF, 0x00, 0x7F, 0xFF, 0xFF));
            // 0x03 + 8 = 11, again exactly the block size.
            this.AddSetting(new BlockElementString(this, 0x03, 8, "/Configuration/Settings/Bundle/Set{0}/Name", string.Empty));
            this.AddCapability("/Configuration/Capabilities/Bundle/Fixtext/TypeSize", 0x01);
        }
    }

    /// <summary>
    /// Settings encoded in block <c>0000<c/>.
    /// Definition: V2
    /// </summary>
    class Block0000_00FF_V2 : Block
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Block0000_00FF_V2"/> class.
        /// Settings encoded in block <c>0000<c/>.
        /// Definition: V2
        /// </summary>
        public Block0000_00FF_V2() : base(0x0000, 0x00FF, 0x02, 10)
        {
            // All five bitfields here share offset 0x00, so Type, Priority, Storage, MelodyMode
            // and Recording live in one byte; Cryptokey is dropped and Type's value list shrinks
            // to 0x01, 0x00, 0x01.
            this.AddSetting(new BlockElementBitfield(this, 0x00, 0, 1, "/Configuration/Settings/Bundle/Set{0}/Type", 0x01, 0x00, 0x01));
            this.AddSetting(new BlockElementBitfield(this, 0x00, 1, 1, "/Configuration/Settings/Bundle/Set{0}/Priority", 0x00, 0x00, 0x01));
            this.AddSetting(new BlockElementBitfield(this, 0x00, 2, 2, "/Configuration/Settings/Bundle/Set{0}/Storage", 0x00, 0x00, 0x02));
            this.AddSetting(new BlockElementBitfield(this, 0x00, 4, 1, "/Configuration/Settings/Bundle/Set{0}/MelodyMode", 0x00, 0x00, 0x01));
            this.AddSetting(new BlockElementBitfield(this, 0x00, 5, 1, "/Configuration/Settings/Bundle/Set{0}/Recording", 0x01, 0x00, 0x01));
            this.AddSetting(new BlockElementUInt8(this, 0x01, "/Configuration/Settings/Bundle/Set{0}/Fixtext", 0xFF, 0x00, 0x7F, 0xFF, 0xFF));
            // 0x02 + 8 = 10, the size of this version.
            this.AddSetting(new BlockElementString(this, 0x02, 8, "/Configuration/Settings/Bundle/Set{0}/Name", string.Empty));
            // All three versions register this same capability path and value, so capability
            // lookups answer alike whichever version matched.
            this.AddCapability("/Configuration/Capabilities/Bundle/Fixtext/TypeSize", 0x01);
        }
    }
}
