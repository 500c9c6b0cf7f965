/*
 * Defines versions 1 and 2 of block 0x9020, which pack one 4-bit feedback value per bundle set,
 * two values to a byte, and then run reference checks from each value to the feedback messaging
 * settings. The constructors register one element per nibble, so version 1's 64 bytes give 128
 * sets and version 2's 128 bytes give 256. Relation walks the same indices and, for each set, runs
 * three indexed reference checks that are counted together and classified as Warnings. The two
 * classes differ only in their version number and size.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    class Block9020_V1 : Block
    {
        public Block9020_V1()
            : base(0x9020, 0x01, 64)
        {
            // Add all settings
            for (int index = 0; index < Size * 2; index++)
            {
                // Two sets share one byte: index 5 lands in byte 5 / 2 = 2 at bit 4 * (5 % 2) = 4,
                // and index 4 lands in the same byte at bit 0.
                int offset = index / 2;
                int start = 4 * (index % 2);

                // Each nibble defaults to 15, and the Size * 2 bound keeps the element count tied
                // to the block size.
                AddSetting(new BlockElementBitfield(this, offset, start, 4, Path("/Configuration/Settings/Bundle/Set{0}/Feedback", index), 15, new byte[]{ 0, 7, 15, 15 }));
            }
        }

        /// <summary>
        /// Uses the same Size * 2 bound and the same path per index as the constructor, so every
        /// registered nibble gets checked.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            for (int index = 0; index < Size * 2; index++)
            {
                Relation(configuration, report, Path("/Configuration/Settings/Bundle/Set{0}/Feedback", index));
            }
        }

        /// <summary>
        /// Checks one bundle set. The helper returned by AtLeast(report, 1, 3) collects the outcome
        /// of the three references below, and the using block disposes of it only after all three
        /// have run. The 15 passed to each reference is the same value the element uses as its
        /// default.
        /// </summary>
        private void Relation(Configuration configuration, Report report, string pathOrigin)
        {
            string text = string.Empty;
            using (RelationCountHelper relation = BlockRelation.AtLeast(report, 1, 3))
            {
                // Indexed references by Host, SMS, Primary
                BlockRelation.IndexedReference(configuration, relation, Classification.Warning, pathOrigin, "/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/Host", 15, text);
                BlockRelation.IndexedReference(configuration, relation, Classification.Warning, pathOrigin, "/Configuration/Settings/Feedback/Messaging/Set{0}/SMS/Number", 15, text);
                // The Primary target gets 255 where the two string targets get the empty text.
                BlockRelation.IndexedReference(configuration, relation, Classification.Warning, pathOrigin, "/Configuration/Settings/Feedback/Messaging/Set{0}/Connection/Primary", 15, 255);
            }
        }
    }

    /// <summary>
    /// Same layout and checks as version 1, but twice as large: 128 bytes, so 256 sets, with the
    /// last one at byte 127, bit 4.
    /// </summary>
    class Block9020_V2 : Block
    {
        public Block9020_V2()
            : base(0x9020, 0x02, 128)
        {
            // Add all settings
            for (int index = 0; index < Size * 2; index++)
            {
                int offset = index / 2;
                int start = 4 * (index % 2);

                AddSetting(new BlockElementBitfield(this, offset, start, 4, Path("/Configuration/Settings/Bundle/Set{0}/Feedback", index), 15, new byte[] { 0, 7, 15, 15 }));
            }
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            for (int index = 0; index < Size * 2; index++)
            {
                Relation(configuration, report, Path("/Configuration/Settings/Bundle/Set{0}/Feedback", index));
            }
        }

        private void Relation(Configuration configuration, Report report, string pathOrigin)
        {
            string text = string.Empty;
            // The same three references share one counting helper, as in version 1.
            using (RelationCountHelper relation = BlockRelation.AtLeast(report, 1, 3))
            {
                // Indexed references by Host, SMS, Primary
                BlockRelation.IndexedReference(configuration, relation, Classification.Warning, pathOrigin, "/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/Host", 15, text);
                BlockRelation.IndexedReference(configuration, relation, Classification.Warning, pathOrigin, "/Configuration/Settings/Feedback/Messaging/Set{0}/SMS/Number", 15, text);
                BlockRelation.IndexedReference(configuration, relation, Classification.Warning, pathOrigin, "/Configuration/Settings/Feedback/Messaging/Set{0}/Connection/Primary", 15, 255);
            }
        }
    }
}
