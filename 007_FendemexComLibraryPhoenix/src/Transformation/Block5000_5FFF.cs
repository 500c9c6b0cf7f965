/*
 * Maps crypto-related records onto configuration paths. They are a per-record 16-byte key, a
 * single 16-byte key fixed at set 0, an organisation code that gains a short plain-text identifier
 * in version 1, and sixteen one-bit toggles packed into two bytes. Only the version 1 identifier
 * record adds a cross-field check, reporting a format error through Relation.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Spans 0x5000 to 0x501f with one 16-byte binary element whose "{0}" is left for the record
    /// index.
    /// </summary>
    internal class Block5000_501F_V0 : Block
    {
        public Block5000_501F_V0()
            : base(0x5000, 0x501f, 0, 16)
        {
            AddSetting(new BlockElementBinary(this,      0, 16, "/Configuration/Settings/Crypto/Keys/Message/Set{0}"));
        }
    }

    internal class Block5100_V0 : Block
    {
        public Block5100_V0()
            : base(0x5100, 0, 16)
        {
            // Block.Path with 0 fixes the set number, so this single record maps to Set0 instead
            // of carrying a placeholder.
            AddSetting(new BlockElementBinary(this,      0, 16, Block.Path("/Configuration/Settings/Crypto/Keys/OAP/Set{0}", 0)));
        }
    }

    internal class Block5200_V0 : Block
    {
        public Block5200_V0()
            : base(0x5200, 0, 2)
        {
            AddSetting(new BlockElementUInt16(this, 0, ByteOrder.BigEndian, "/Configuration/Settings/Crypto/OrganisationCode"));
        }
    }

    internal class Block5200_V1 : Block
    {
        public Block5200_V1()
            : base(0x5200, 1, 7)
        {
            AddSetting(new BlockElementUInt16(this, 0, ByteOrder.BigEndian, "/Configuration/Settings/Crypto/OrganisationCode"));
            // The identifier takes the five bytes after the 16-bit organisation code, bringing the
            // record to 7 bytes.
            AddSetting(new BlockElementString(this, 2, 5, "/Configuration/Settings/Crypto/PlainText/Identifier"));
        }

        /// <summary>
        /// Counts non-NUL characters anywhere in the identifier and raises an error when there are
        /// one or two. "AB" padded with NULs counts 2 and fails, "ABC" counts 3 and passes, and an
        /// all-NUL value counts 0 and passes. Embedded NULs are skipped rather than ending the
        /// count, so "A\0B" counts 2. If GetString does not return null, nothing is checked.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            string plainTextIndentifier;

            if (configuration.GetString("/Configuration/Settings/Crypto/PlainText/Identifier", out plainTextIndentifier) == null)
            {
                int binaryCount = 0;
                foreach (var @char in plainTextIndentifier)
                {
                    binaryCount += @char == '\0' ? 0 : 1;
                }

                if (binaryCount > 0 && binaryCount <3)
                {
                    report.Add(new FormatIssue(Classification.Error, "/Configuration/Settings/Crypto/PlainText/Identifier"));
                }
            }
        }
    }

    internal class Block5400_V0 : Block
    {
        public Block5400_V0()
            : base(0x5400, 0, 2)
        {
            // Pair0 to Pair7 use byte 0 with the third argument counting down from 7 to 0, and
            // Pair8 to Pair15 do the same in byte 1, so pair numbers rise as that argument falls.
            AddSetting(new BlockElementBitfield(this, 0, 7, 1, Block.Path("/Configuration/Settings/Crypto/Toggle/Pair{0}", 0)));
            AddSetting(new BlockElementBitfield(this, 0, 6, 1, Block.Path("/Configuration/Settings/Crypto/Toggle/Pair{0}", 1)));
            AddSetting(new BlockElementBitfield(this, 0, 5, 1, Block.Path("/Configuration/Settings/Crypto/Toggle/Pair{0}", 2)));
            AddSetting(new BlockElementBitfield(this, 0, 4, 1, Block.Path("/Configuration/Settings/Crypto/Toggle/Pair{0}", 3)));
            AddSetting(new BlockElementBitfield(this, 0, 3, 1, Block.Path("/Configuration/Settings/Crypto/Toggle/Pair{0}", 4)));
            AddSetting(new BlockElementBitfield(this, 0, 2, 1, Block.Path("/Configuration/Settings/Crypto/Toggle/Pair{0}", 5)));
            AddSetting(new BlockElementBitfield(this, 0, 1, 1, Block.Path("/Configuration/Settings/Crypto/Toggle/Pair{0}", 6)));
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, Block.Path("/Configuration/Settings/Crypto/Toggle/Pair{0}", 7)));
            AddSetting(new BlockElementBitfield(this, 1, 7, 1, Block.Path("/Configuration/Settings/Crypto/Toggle/Pair{0}", 8)));
            AddSetting(new BlockElementBitfield(this, 1, 6, 1, Block.Path("/Configuration/Settings/Crypto/Toggle/Pair{0}", 9)));
            AddSetting(new BlockElementBitfield(this, 1, 5, 1, Block.Path("/Configuration/Settings/Crypto/Toggle/Pair{0}", 10)));
            AddSetting(new BlockElementBitfield(this, 1, 4, 1, Block.Path("/Configuration/Settings/Crypto/Toggle/Pair{0}", 11)));
            AddSetting(new BlockElementBitfield(this, 1, 3, 1, Block.Path("/Configuration/Settings/Crypto/Toggle/Pair{0}", 12)));
            AddSetting(new BlockElementBitfield(this, 1, 2, 1, Block.Path("/Configuration/Settings/Crypto/Toggle/Pair{0}", 13)));
            AddSetting(new BlockElementBitfield(this, 1, 1, 1, Block.Path("/Configuration/Settings/Crypto/Toggle/Pair{0}", 14)));
            AddSetting(new BlockElementBitfield(this, 1, 0, 1, Block.Path("/Configuration/Settings/Crypto/Toggle/Pair{0}", 15)));
        }
    }
}
