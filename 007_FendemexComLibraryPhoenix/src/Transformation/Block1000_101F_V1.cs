/*
 * Maps a 24-byte record in the 0x1000–0x101F range onto one address set. It has a start and an end
 * address, followed by four subaddress groups. The layout matches the 20-byte variant except that
 * a 32-bit Endaddress follows Address, which moves every group up by 4 bytes. Relation runs the
 * same Melody checks when Address is active. It then compares the two addresses whatever Address
 * holds, so the order of the two checks does not matter.
 */
using System;

using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block1000_101F_V1 : Block
    {
        /// <summary>
        /// The last base argument, 24, is eight address bytes plus four groups of four bytes each.
        /// </summary>
        public Block1000_101F_V1() : base(0x1000, 0x101F, 1, 24)
        {
            AddSetting(new BlockElementUInt32(this, 0, ByteOrder.BigEndian, "/Configuration/Settings/Pocsag/RIC/Set{0}/Address", 0,
                new uint[] { 0, 0, 8, 2007663, 2007672, 2045055, 2045064, 2097151 }));
            // Endaddress at bytes 4–7 uses the same byte order, default and value list as Address.
            AddSetting(new BlockElementUInt32(this, 4, ByteOrder.BigEndian, "/Configuration/Settings/Pocsag/RIC/Set{0}/Endaddress", 0,
                new uint[] { 0, 0, 8, 2007663, 2007672, 2045055, 2045064, 2097151 }));
            // Group A now starts at offset 8. Type takes bits 0–4 and Storage takes bits 5–7 of
            // the group's first byte.
            AddSetting(new BlockElementBitfield(this, 8, 0 /* Bit */, 5, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Type", 0));
            AddSetting(new BlockElementBitfield(this, 8, 5 /* Bit */, 3, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Storage", 0, 0, 2));
            // Melody takes bits 0–3. Bit 4 is not mapped, and the three one-bit flags take bits 5,
            // 6 and 7.
            AddSetting(new BlockElementBitfield(this, 9, 0 /* Bit */, 4, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Melody", 0));
            AddSetting(new BlockElementBitfield(this, 9, 5 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Monitoring", 0));
            AddSetting(new BlockElementBitfield(this, 9, 6 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/LoudOnCharger", 0));
            AddSetting(new BlockElementBitfield(this, 9, 7 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Priority", 0));
            // Cryptokey is 6 bits wide, so bits 6 and 7 of byte 10 are not mapped.
            AddSetting(new BlockElementBitfield(this, 10, 0 /* Bit */, 6, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Cryptokey", 0, 0, 32));
            // Fixtext is a whole byte that defaults to 255.
            AddSetting(new BlockElementUInt8(this, 11, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressA/Fixtext", 255, new byte[] { 0, 127, 255, 255 }));
            // Group B uses the same layout at offsets 12–15.
            AddSetting(new BlockElementBitfield(this, 12, 0 /* Bit */, 5, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Type", 0));
            AddSetting(new BlockElementBitfield(this, 12, 5 /* Bit */, 3, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Storage", 0, 0, 2));
            AddSetting(new BlockElementBitfield(this, 13, 0 /* Bit */, 4, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Melody", 0));
            AddSetting(new BlockElementBitfield(this, 13, 5 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Monitoring", 0));
            AddSetting(new BlockElementBitfield(this, 13, 6 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/LoudOnCharger", 0));
            AddSetting(new BlockElementBitfield(this, 13, 7 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Priority", 0));
            AddSetting(new BlockElementBitfield(this, 14, 0 /* Bit */, 6, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Cryptokey", 0, 0, 32));
            AddSetting(new BlockElementUInt8(this, 15, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressB/Fixtext", 255, new byte[] { 0, 127, 255, 255 }));
            // Group C uses the same layout at offsets 16–19.
            AddSetting(new BlockElementBitfield(this, 16, 0 /* Bit */, 5, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Type", 0));
            AddSetting(new BlockElementBitfield(this, 16, 5 /* Bit */, 3, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Storage", 0, 0, 2));
            AddSetting(new BlockElementBitfield(this, 17, 0 /* Bit */, 4, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Melody", 0));
            AddSetting(new BlockElementBitfield(this, 17, 5 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Monitoring", 0));
            AddSetting(new BlockElementBitfield(this, 17, 6 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/LoudOnCharger", 0));
            AddSetting(new BlockElementBitfield(this, 17, 7 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Priority", 0));
            AddSetting(new BlockElementBitfield(this, 18, 0 /* Bit */, 6, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Cryptokey", 0, 0, 32));
            AddSetting(new BlockElementUInt8(this, 19, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressC/Fixtext", 255, new byte[] { 0, 127, 255, 255 }));
            // Group D, at offsets 20–23, ends the record at the 24 bytes given to the base
            // constructor.
            AddSetting(new BlockElementBitfield(this, 20, 0 /* Bit */, 5, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Type", 0));
            AddSetting(new BlockElementBitfield(this, 20, 5 /* Bit */, 3, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Storage", 0, 0, 2));
            AddSetting(new BlockElementBitfield(this, 21, 0 /* Bit */, 4, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Melody", 0));
            AddSetting(new BlockElementBitfield(this, 21, 5 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Monitoring", 0));
            AddSetting(new BlockElementBitfield(this, 21, 6 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/LoudOnCharger", 0));
            AddSetting(new BlockElementBitfield(this, 21, 7 /* Bit */, 1, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Priority", 0));
            AddSetting(new BlockElementBitfield(this, 22, 0 /* Bit */, 6, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Cryptokey", 0, 0, 32));
            AddSetting(new BlockElementUInt8(this, 23, "/Configuration/Settings/Pocsag/RIC/Set{0}/SubaddressD/Fixtext", 255, new byte[] { 0, 127, 255, 255 }));
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // Field value checks
            int index = RelativeIndex(storageDefinition);

            // A null stop index and this one deny array are passed to all four Melody checks
            // below, as in the 20-byte variant.
            int? stopIndex = null;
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

            // This range check sits outside the Address condition, so it runs for every record,
            // including one whose Address is not active. Neither GetUInt32 result is checked
            // before the values are compared.
            configuration.GetUInt32(Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Address", index), out UInt32 startAddress);
            configuration.GetUInt32(Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Endaddress", index), out UInt32 endAddress);
            // Only an end address strictly below the start address is flagged. Start 100 with end
            // 50 gives a warning, start 100 with end 100 passes, and two zeros pass as well.
            if (endAddress < startAddress)
            {
                // The issue is attached to Endaddress, with the start address as the single-entry
                // bound and the end address as the offending value.
                report.Add(new OutOfRangeIssue(Classification.Warning, Path("/Configuration/Settings/Pocsag/RIC/Set{0}/Endaddress", index), new uint[] { startAddress }, endAddress));
            }
        }
    }
}
