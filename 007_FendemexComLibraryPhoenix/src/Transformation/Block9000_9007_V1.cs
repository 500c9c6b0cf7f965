/*
 * Describes one messaging set as a thirteen-byte run of single-byte elements and checks how those
 * settings fit together. The elements are a primary and secondary connection, a default and seven
 * numbered confirmation answers, an acknowledge switch and two payload selectors. The constructor
 * registers each element under a path with Set{0} left open. Relation fills the placeholder from
 * RelativeIndex(storageDefinition), reads the primary connection, and only when it is readable and
 * not 0xFF runs the connection, answer and payload checks. Every check passes
 * Classification.Warning to its helper or to the report.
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
    class Block9000_9007_V1 : Block
    {
        /// <summary>
        /// Registers elements at offsets 0 through 12 with no gaps, each one byte wide. The numbers
        /// passed to the base are 0x9000, 0x9007, 1 and 13.
        /// </summary>
        public Block9000_9007_V1()
          : base(0x9000, 0x9007, 1, 13)
        {
            // Configuration/Settings/Feedback/Messaging/Connection/Primary
            AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/Feedback/Messaging/Set{0}/Connection/Primary", 0xFF, 0x00, 0x07, 0xFF, 0xFF));

            // Configuration/Settings/Feedback/Messaging/Connection/Secondary
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Feedback/Messaging/Set{0}/Connection/Secondary", 0xFF, 0x00, 0x07, 0xFF, 0xFF));

            // Configuration/Settings/Feedback/Messaging/Confirmation/AnswerDefault
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/AnswerDefault", 0xFF, 0x00, 0x0F, 0xFF, 0xFF));

            // Keeping the literal "{0}" in place leaves the set open while {1} becomes the answer
            // number. For example, i = 4 registers offset 7 under .../Set{0}/Confirmation/Answer4;
            // the loop fills offsets 3 to 9 after AnswerDefault at 2.
            for (int i = 0; i < 7; i++)
            {
                // Configuration/Settings/Feedback/Messaging/Confirmation/Answer{n}
                AddSetting(new BlockElementUInt8(this, 3 + i, Block.Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}", "{0}", i), 0xFF, 0x00, 0x0F, 0xFF, 0xFF));
            }

            // Configuration/Settings/Feedback/Messaging/Acknowledge/Enable
            AddSetting(new BlockElementUInt8(this, 10, "/Configuration/Settings/Feedback/Messaging/Set{0}/Acknowledge/Enable", 0x00, 0x00, 0x01));

            // Configuration/Settings/Feedback/Messaging/Payload/Acknowledge
            AddSetting(new BlockElementUInt8(this, 11, "/Configuration/Settings/Feedback/Messaging/Set{0}/Payload/Acknowledge", 0xFF, 0x00, 0x07, 0xFF, 0xFF));

            // Configuration/Settings/Feedback/Messaging/Payload/Confirmation
            AddSetting(new BlockElementUInt8(this, 12, "/Configuration/Settings/Feedback/Messaging/Set{0}/Payload/Confirmation", 0xFF, 0x00, 0x07, 0xFF, 0xFF));
        }

        /// <summary>
        /// Checks the set picked by storageDefinition against the rest of the configuration and
        /// adds warnings to report. The connection check runs first, then the confirmation answer
        /// checks, then the acknowledge and confirmation payload checks.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            var undefinedReference = false;
            var relativeIndex = RelativeIndex(storageDefinition);
            var undefinedText = string.Empty;
            // Filled by GetUInt and compared with 0xFF; its value is not used after the gate.
            uint primaryConnection;

            // A null result from GetUInt is taken as a successful read. A primary connection of
            // 0xFF, or a failed read, skips every check in this method, so the report receives
            // nothing for this set.
            if ((configuration.GetUInt(Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Connection/Primary", relativeIndex), out primaryConnection) == null) && (primaryConnection != 0xFF))
            {
                // Hands both the Primary and Secondary connection paths to a single
                // ConnectionReference call, with three flags all set to true.
                BlockRelation.ConnectionReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Connection/Primary", relativeIndex), Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Connection/Secondary", relativeIndex), true, true, true);

                // Decides, using Payload/Confirmation and the value 0xFF, whether the answer
                // checks below run at all.
                var referenceActive = BlockRelation.ReferenceActive(configuration, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Payload/Confirmation", relativeIndex), 0xFF);

                if (referenceActive)
                {
                    // Single | makes all eight IndexedReference calls run, so every answer slot
                    // can report on its own; || would stop at the first true result. The Text path
                    // keeps its {0} open for IndexedReference to resolve. undefinedText stays
                    // empty and is passed unchanged.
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
                // Answer6 then each get an UndefinedRelation warning, eight entries in all.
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
                // With acknowledge off, this is the only payload check and it gets true; with it
                // on, Payload/Acknowledge above gets true and this call gets false.
                BlockRelation.PayloadReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Payload/Confirmation", relativeIndex), !referenceActiveAcknowledge);
            }
        }
    }
}
