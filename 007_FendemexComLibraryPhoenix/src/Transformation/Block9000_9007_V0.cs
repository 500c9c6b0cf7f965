/*
 * Describes one messaging set as a fixed byte layout and checks how its values fit together. The
 * layout holds GPRS access strings, an SMS number, keyword type and text pairs, confirmation
 * answers, an acknowledge switch and two payload selectors. The constructor registers each element
 * under a path whose Set{0} is left open. Relation fills that placeholder with
 * RelativeIndex(storageDefinition) before reading values back through the configuration. Every
 * check it makes passes Classification.Warning, and no check runs unless the set has a non-empty
 * APN or SMS number.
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
    class Block9000_9007_V0 : Block
    {
        /// <summary>
        /// Registers the elements in offset order; a string element takes an offset and a byte
        /// length, a single-byte element only an offset. Port starts at 73 with length 6, so it
        /// covers bytes 73 to 78, and KeywordType starts at 81, leaving bytes 79 and 80 without a
        /// setting. The last element sits at 139.
        /// </summary>
        public Block9000_9007_V0()
          : base(0x9000, 0x9007, 0, 143)
        {
            // Configuration/Settings/Feedback/Messaging/GPRS/APN
            AddSetting(new BlockElementString(this, 0, 25, "/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/APN", string.Empty));

            // Configuration/Settings/Feedback/Messaging/GPRS/User
            AddSetting(new BlockElementString(this, 25, 16, "/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/User", string.Empty));

            // Configuration/Settings/Feedback/Messaging/GPRS/Password
            AddSetting(new BlockElementString(this, 41, 16, "/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/Password", string.Empty));

            // Configuration/Settings/Feedback/Messaging/GPRS/Host
            AddSetting(new BlockElementString(this, 57, 16, "/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/Host", string.Empty));

            // Configuration/Settings/Feedback/Messaging/GPRS/Port
            AddSetting(new BlockElementString(this, 73, 6, "/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/Port", string.Empty));

            // Configuration/Settings/Feedback/Messaging/GPRS/KeywordType
            AddSetting(new BlockElementUInt8(this, 81, "/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/KeywordType", 0x00));

            // Configuration/Settings/Feedback/Messaging/GPRS/KeywordText
            AddSetting(new BlockElementString(this, 82, 15, "/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/KeywordText", string.Empty));

            // Configuration/Settings/Feedback/Messaging/SMS/Number
            AddSetting(new BlockElementString(this, 97, 16, "/Configuration/Settings/Feedback/Messaging/Set{0}/SMS/Number", string.Empty));

            // Configuration/Settings/Feedback/Messaging/SMS/KeywordType
            AddSetting(new BlockElementUInt8(this, 113, "/Configuration/Settings/Feedback/Messaging/Set{0}/SMS/KeywordType", 0x00));

            // Configuration/Settings/Feedback/Messaging/SMS/KeywordText
            AddSetting(new BlockElementString(this, 114, 15, "/Configuration/Settings/Feedback/Messaging/Set{0}/SMS/KeywordText", string.Empty));

            // Configuration/Settings/Feedback/Messaging/Confirmation/AnswerDefault
            AddSetting(new BlockElementUInt8(this, 129, "/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/AnswerDefault", 0xFF, 0x00, 0x0F, 0xFF, 0xFF));

            // Passing the literal "{0}" as the first argument keeps the set placeholder in the
            // path while {1} takes the answer number. For example, i = 2 registers offset 132
            // under .../Set{0}/Confirmation/Answer2, and the seven answers fill offsets 130 to 136
            // directly after AnswerDefault at 129.
            for (int i = 0; i < 7; i++)
            {
                // Configuration/Settings/Feedback/Messaging/Confirmation/Answer{n}
                AddSetting(new BlockElementUInt8(this, 130 + i, Block.Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Confirmation/Answer{1}", "{0}", i), 0xFF, 0x00, 0x0F, 0xFF, 0xFF));
            }

            // Configuration/Settings/Feedback/Messaging/Acknowledge/Enable
            AddSetting(new BlockElementUInt8(this, 137, "/Configuration/Settings/Feedback/Messaging/Set{0}/Acknowledge/Enable", 0x00, 0x00, 0x01));

            // Configuration/Settings/Feedback/Messaging/Payload/Acknowledge
            AddSetting(new BlockElementUInt8(this, 138, "/Configuration/Settings/Feedback/Messaging/Set{0}/Payload/Acknowledge", 0xFF, 0x00, 0x07, 0xFF, 0xFF));

            // Configuration/Settings/Feedback/Messaging/Payload/Confirmation
            AddSetting(new BlockElementUInt8(this, 139, "/Configuration/Settings/Feedback/Messaging/Set{0}/Payload/Confirmation", 0xFF, 0x00, 0x07, 0xFF, 0xFF));
        }

        /// <summary>
        /// Checks the set picked by storageDefinition against the rest of the configuration and
        /// adds warnings to report. First the confirmation answers are checked, then the
        /// acknowledge payload, then the confirmation payload, whose last flag depends on the
        /// acknowledge switch.
        /// </summary>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // Stays false unless one of the eight indexed answer checks returns true; it is read
            // only to decide whether the blanket warnings are added.
            var undefinedReference = false;
            var relativeIndex = RelativeIndex(storageDefinition);
            // Remains empty throughout and is handed unchanged to each IndexedReference call.
            var undefinedText = string.Empty;
            string apn;
            string smsNumber;

            // A null result from GetString is taken as a successful read. Because ||
            // short-circuits, the SMS number is only read when the APN read fails or the APN is
            // empty. If both are empty or unreadable, the method adds nothing to the report.
            if ((configuration.GetString(Path("/Configuration/Settings/Feedback/Messaging/Set{0}/GPRS/APN", relativeIndex), out apn) == null && !string.IsNullOrEmpty(apn)) || (configuration.GetString(Path("/Configuration/Settings/Feedback/Messaging/Set{0}/SMS/Number", relativeIndex), out smsNumber) == null && !string.IsNullOrEmpty(smsNumber)))
            {
                // Decides, using Payload/Confirmation and the value 0xFF, whether the answer
                // checks below run at all.
                var referenceActive = BlockRelation.ReferenceActive(configuration, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Payload/Confirmation", relativeIndex), 0xFF);

                if (referenceActive)
                {
                    // Single | is used instead of || so that all eight IndexedReference calls run
                    // and each can report on its own slot. With ||, the first true result would
                    // skip the remaining answers. The Text path is passed with its {0} still open,
                    // so IndexedReference decides how that placeholder is filled.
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

                // Reached only when all eight checks return false. In that case each answer slot,
                // AnswerDefault and Answer0 to Answer6, gets its own UndefinedRelation warning,
                // eight entries in all.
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
                    // Only an enabled acknowledge switch makes Payload/Acknowledge subject to a
                    // payload check.
                    BlockRelation.PayloadReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Payload/Acknowledge", relativeIndex), true);
                }

                // The confirmation payload is always checked, but its last flag is the inverse of
                // the acknowledge switch. With acknowledge enabled, Payload/Acknowledge is checked
                // with true and this call gets false; with it off, only this call runs, with true.
                BlockRelation.PayloadReference(configuration, report, Classification.Warning, Path("/Configuration/Settings/Feedback/Messaging/Set{0}/Payload/Confirmation", relativeIndex), !referenceActiveAcknowledge);
            }
        }
    }
}
