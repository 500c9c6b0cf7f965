/*
 * Maps a 20-byte record in the 0x1000–0x101F range onto one address set with four subaddress
 * groups. The constructor places a 32-bit address first, followed by four 4-byte groups, A to D,
 * each laid out the same way. Relation reads back only the Address and the four Melody fields.
 * When Address is active, Relation checks each Melody against the melody sequence sets and reports
 * a warning for each problem it finds.
 */
using System;

using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block1000_101F_V0 : Block
    {
        /// <summary>
        /// The last base argument, 20, is four address bytes plus four groups of four bytes each.
        /// </summary>
        public Block1000_101F_V0() : base(0x1000, 0x101F, 0, 20)
        {
            // Bytes 0–3 are read most-significant byte first and default to 0. The value list is
            // passed to the element unchanged; the list for Endaddress in the next record layout
            // is the same.
            AddSetting(new BlockElementUInt32(this, 0, ByteOrder.BigEndian, "/Configuration/Settings/Pocsag/RIC/Set{0}/Address", 0,
                new uint[] { 0, 0, 8, 2007663, 2007672, 2045055, 2045064, 2097151 }));
            // Group A starts at offset 4. Its first byte holds Type in bits 0–4 and Storage in
            // bits 5–7. Its second byte holds Melody and three one-bit flags. Its third byte holds
            // Cryptokey, and its fourth byte is Fixtext.
            AddSetting(new BlockElementBitfield(this, 4, 0 /* Bit */, 5, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Type", 0));
            AddSetting(new BlockElementBitfield(this, 4, 5 /* Bit */, 3, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Storage", 0, 0, 2));
            // Melody takes bits 0–3. Bit 4 of this byte is left out of every element, so the flags
            // sit at bits 5, 6 and 7.
            AddSetting(new BlockElementBitfield(this, 5, 0 /* Bit */, 4, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Melody", 0));
            AddSetting(new BlockElementBitfield(this, 5, 5 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Monitoring", 0));
            AddSetting(new BlockElementBitfield(this, 5, 6 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/LoudOnCharger", 0));
            AddSetting(new BlockElementBitfield(this, 5, 7 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Priority", 0));
            // Cryptokey is 6 bits wide, so bits 6 and 7 of byte 6 are not mapped by any element.
            AddSetting(new BlockElementBitfield(this, 6, 0 /* Bit */, 6, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Cryptokey", 0, 0, 32));
            // Fixtext takes the whole byte and defaults to 255, unlike the bitfields, which
            // default to 0.
            AddSetting(new BlockElementUInt8(this, 7, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Fixtext", 255, new byte[] { 0, 127, 255, 255 }));
            // Group B repeats group A's layout 4 bytes later, at offsets 8–11.
            AddSetting(new BlockElementBitfield(this, 8, 0 /* Bit */, 5, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Type", 0));
            AddSetting(new BlockElementBitfield(this, 8, 5 /* Bit */, 3, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Storage", 0, 0, 2));
            AddSetting(new BlockElementBitfield(this, 9, 0 /* Bit */, 4, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Melody", 0));
            AddSetting(new BlockElementBitfield(this, 9, 5 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Monitoring", 0));
            AddSetting(new BlockElementBitfield(this, 9, 6 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/LoudOnCharger", 0));
            AddSetting(new BlockElementBitfield(this, 9, 7 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Priority", 0));
            AddSetting(new BlockElementBitfield(this, 10, 0 /* Bit */, 6, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Cryptokey", 0, 0, 32));
            AddSetting(new BlockElementUInt8(this, 11, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Fixtext", 255, new byte[] { 0, 127, 255, 255 }));
            // Group C uses the same layout at offsets 12–15.
            AddSetting(new BlockElementBitfield(this, 12, 0 /* Bit */, 5, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Type", 0));
            AddSetting(new BlockElementBitfield(this, 12, 5 /* Bit */, 3, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Storage", 0, 0, 2));
            AddSetting(new BlockElementBitfield(this, 13, 0 /* Bit */, 4, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Melody", 0));
            AddSetting(new BlockElementBitfield(this, 13, 5 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Monitoring", 0));
            AddSetting(new BlockElementBitfield(this, 13, 6 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/LoudOnCharger", 0));
            AddSetting(new BlockElementBitfield(this, 13, 7 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Priority", 0));
            AddSetting(new BlockElementBitfield(this, 14, 0 /* Bit */, 6, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Cryptokey", 0, 0, 32));
            AddSetting(new BlockElementUInt8(this, 15, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Fixtext", 255, new byte[] { 0, 127, 255, 255 }));
            // Group D, at offsets 16–19, ends the record exactly at the 20 bytes given to the base
            // constructor.
            AddSetting(new BlockElementBitfield(this, 16, 0 /* Bit */, 5, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Type", 0));
            AddSetting(new BlockElementBitfield(this, 16, 5 /* Bit */, 3, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Storage", 0, 0, 2));
            AddSetting(new BlockElementBitfield(this, 17, 0 /* Bit */, 4, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Melody", 0));
            AddSetting(new BlockElementBitfield(this, 17, 5 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Monitoring", 0));
            AddSetting(new BlockElementBitfield(this, 17, 6 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/LoudOnCharger", 0));
            AddSetting(new BlockElementBitfield(this, 17, 7 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Priority", 0));
            AddSetting(new BlockElementBitfield(this, 18, 0 /* Bit */, 6, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Cryptokey", 0, 0, 32));
            AddSetting(new BlockElementUInt8(this, 19, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Fixtext", 255, new byte[] { 0, 127, 255, 255 }));
        }

        /// <summary>
        /// Checks each record separately, using the set index derived from the storage definition,
        /// so one Relation call never looks at another address set.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // Field value checks
            int index = RelativeIndex(storageDefinition);

            // A null stop index and this one deny array are passed to all four Melody checks
            // below.
            int? stopIndex = null;
            // The array has three entries, and only the third is set, to 0.
            byte?[] denyValues = { null, null, 0 };

            // If address was not empty
            if (BlockRelation.ReferenceActive(configuration, Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", index)))
            {
                // SubaddressA
                BlockRelation.IndexedReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Melody", index), "/Configuration/Settings/Melody/Set{0}/Sequence", stopIndex, denyValues);
                // SubaddressB
                BlockRelation.IndexedReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Melody", index), "/Configuration/Settings/Melody/Set{0}/Sequence", stopIndex, denyValues);
                // SubaddressC
                BlockRelation.IndexedReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Melody", index), "/Configuration/Settings/Melody/Set{0}/Sequence", stopIndex, denyValues);
                // SubaddressD
                BlockRelation.IndexedReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Melody", index), "/Configuration/Settings/Melody/Set{0}/Sequence", stopIndex, denyValues);
            }
        }
    }
}
