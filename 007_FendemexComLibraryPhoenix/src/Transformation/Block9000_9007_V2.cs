/*
 * Describes one messaging set as a twelve-byte run of single-byte elements and checks how those
 * settings fit together. The elements are a primary connection, a default and seven numbered
 * confirmation answers, an acknowledge switch and two payload selectors. The constructor registers
 * each element under a path with Set{0} left open. Relation fills that placeholder from
 * RelativeIndex(storageDefinition) and gates all checks on the primary connection being readable
 * and not 0xFF. The checks then run in order: connection, answers, acknowledge payload,
 * confirmation payload, each passing Classification.Warning.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Every setting path here contains Set{0} rather than a fixed set number, so one layout serves
    /// whichever set the storage definition selects.
    /// </summary>
    class Block9000_9007_V2 : Block
    {
        /// <summary>
        /// Registers one-byte elements at offsets 0 through 11 with no gaps. The numbers passed to
        /// the base are 0x9000, 0x9007, 2 and 12.
        /// </summary>
        public Block9000_9007_V2()
          : base(0x9000, 0x9007, 2, 12)
        {
            // Configuration/Settings/Feedback/Messaging/Connection/Primary
            AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/Feedback/Messaging/Set{0}/Connection/Primary", 0xFF, 0x00, 0x07, 0xFF, 0xFF));

            // Configuration/Settings/Feedback/Messaging/Confirmation/AnswerDefault
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/AnswerDefault", 0xFF, 0x00, 0x0F, 0xFF, 0xFF));

            // The literal "{0}" keeps the set placeholder while {1} becomes the answer number. For
            // example, i = 0 registers offset 2 under .../Set{0}/Confirmation/Answer0; the loop
            // covers offsets 2 to 8 right after AnswerDefault at 1.
            for (int i = 0; i < 7; i++)
            {
                // Configuration/Settings/Feedback/Messaging/Confirmation/Answer{n}
                AddSetting(new BlockElementUInt8(this, 2 + i, Block.Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}", "{0}", i), 0xFF, 0x00, 0x0F, 0xFF, 0xFF));
            }

            // Configuration/Settings/Feedback/Messaging/Acknowledge/Enable
            AddSetting(new BlockElementUInt8(this, 9, "/Configuration/Settings/Feedback/Messaging/Set{0}/Acknowledge/Enable", 0x00, 0x00, 0x01));

            // Configuration/Settings/Feedback/Messaging/Payload/Acknowledge
            AddSetting(new BlockElementUInt8(this, 10, "/Configuration/Settings/Feedback/Messaging/Set{0}/Payload/Acknowledge", 0xFF, 0x00, 0x07, 0xFF, 0xFF));

            // Configuration/Settings/Feedback/Messaging/Payload/Confirmation
            AddSetting(new BlockElementUInt8(this, 11, "/Configuration/Settings/Feedback/Messaging/Set{0}/Payload/Confirmation", 0xFF, 0x00, 0x07, 0xFF, 0xFF));
        }

        /// <summary>
        /// Checks the set picked by storageDefinition against the rest of the configuration and
        /// adds warnings to report, in the order connection, confirmation answers, then payloads.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            var undefinedReference = false;
            var relativeIndex = RelativeIndex(storageDefinition);
            var undefinedText = string.Empty;
            uint primaryConnection;

            // A null result from GetUInt is taken as a successful read. A failed read or a value
            // of 0xFF skips every check, so nothing is reported for this set.
            if ((configuration.GetUInt(Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Connection/Primary", relativeIndex), out primaryConnection) == null) && (primaryConnection != 0xFF))
            {
                // Only the Primary connection path is passed, together with three flags all set to
                // true.
                BlockRelation.ConnectionReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Connection/Primary", relativeIndex), true, true, true);

                // Decides, using Payload/Confirmation and the value 0xFF, whether the answer
                // checks below run at all.
                var referenceActive = BlockRelation.ReferenceActive(configuration, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Payload/Confirmation", relativeIndex), 0xFF);

                if (referenceActive)
                {
                    // Single | makes all eight IndexedReference calls run so each answer slot can
                    // report separately; || would skip the rest after the first true. The Text
                    // path keeps its {0} open for IndexedReference, and undefinedText stays empty.
                    undefinedReference |=
                        BlockRelation.IndexedReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/AnswerDefault", relativeIndex), "/Configuration/Settings/Feedback/Messaging/Confirmation/Set{0}/Text", 0xFF, undefinedText) |
                        BlockRelation.IndexedReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}", relativeIndex, 0), "/Configuration/Settings/Feedback/Messaging/Confirmation/Set{0}/Text", 0xFF, undefinedText) |
                        BlockRelation.IndexedReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}", relativeIndex, 1), "/Configuration/Settings/Feedback/Messaging/Confirmation/Set{0}/Text", 0xFF, undefinedText) |
                        BlockRelation.IndexedReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}", relativeIndex, 2), "/Configuration/Settings/Feedback/Messaging/Confirmation/Set{0}/Text", 0xFF, undefinedText) |
                        BlockRelation.IndexedReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}", relativeIndex, 3), "/Configuration/Settings/Feedback/Messaging/Confirmation/Set{0}/Text", 0xFF, undefinedText) |
                        BlockRelation.IndexedReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}", relativeIndex, 4), "/Configuration/Settings/Feedback/Messaging/Confirmation/Set{0}/Text", 0xFF, undefinedText) |
                        BlockRelation.IndexedReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}", relativeIndex, 5), "/Configuration/Settings/Feedback/Messaging/Confirmation/Set{0}/Text", 0xFF, undefinedText) |
                        BlockRelation.IndexedReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}", relativeIndex, 6), "/Configuration/Settings/Feedback/Messaging/Confirmation/Set{0}/Text", 0xFF, undefinedText);
                }

                // Reached only when all eight checks return false. AnswerDefault and Answer0 to
                // Answer6 then each get an UndefinedRelation warning.
                if (referenceActive && !undefinedReference)
                {
                    report.Add(new UndefinedRelation(Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/AnswerDefault", relativeIndex)));
                    report.Add(new UndefinedRelation(Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}", relativeIndex, 0)));
                    report.Add(new UndefinedRelation(Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}", relativeIndex, 1)));
                    report.Add(new UndefinedRelation(Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}", relativeIndex, 2)));
                    report.Add(new UndefinedRelation(Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}", relativeIndex, 3)));
                    report.Add(new UndefinedRelation(Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}", relativeIndex, 4)));
                    report.Add(new UndefinedRelation(Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}", relativeIndex, 5)));
                    report.Add(new UndefinedRelation(Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}", relativeIndex, 6)));
                }

                // Called without a comparison value, unlike the Payload/Confirmation check above.
                var referenceActiveAcknowledge = BlockRelation.ReferenceActive(configuration, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Acknowledge/Enable", relativeIndex));

                if (referenceActiveAcknowledge)
                {
                    BlockRelation.PayloadReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Payload/Acknowledge", relativeIndex), true);
                }

                // Always runs, with a last flag that is the inverse of the acknowledge switch.
                // With acknowledge on, Payload/Acknowledge gets true and this call false; with it
                // off, only this call runs, with true.
                BlockRelation.PayloadReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Payload/Confirmation", relativeIndex), !referenceActiveAcknowledge);
            }
        }
    }
}
