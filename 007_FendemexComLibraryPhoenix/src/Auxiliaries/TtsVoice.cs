/*
 * Holds a fixed catalogue of text-to-speech voices, built once in the static constructor, and
 * offers lookups over it. Each voice pairs a language byte and a voice byte, which combine into a
 * 16-bit Id, with a code-page name and a language abbreviation used to build its folder path.
 * GetVoice and HasVoice search the list by Id. GetVoices returns either the whole list or the
 * voices whose language matches under LanguageEquals, which treats some language IDs as one group.
 * The constructor is private, so the static list holds every instance that exists.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Fendemex.ComLibrary.Phoenix.Auxiliaries
{
    public class TtsVoice
    {
        /// <summary>
        /// Filled once by the static constructor and not changed afterwards; its order is the order
        /// GetVoices() returns and the order GetVoice searches.
        /// </summary>
        private static readonly List<TtsVoice> InternalList;

        private readonly byte languageId;

        private readonly byte voiceId;

        private readonly string languageName;

        private readonly string languageAbbreviation;

        private readonly string voiceName;

        /// <summary>
        /// Stores the code-page name, not an Encoding object; the Encoding property resolves the
        /// name on each access.
        /// </summary>
        private readonly string encoding;

        static TtsVoice()
        {
            InternalList = new List<TtsVoice>();

            // Arguments are language ID, language name, voice ID, voice name, code-page name and
            // abbreviation, an order that differs from the parameter names' listing in the fields;
            // voices of one language share the language ID and count up their voice ID from 0x00.
            InternalList.Add(new TtsVoice(0x01, "Arabic", 0x00, "Salma", "windows-1256", "ARM"));
            InternalList.Add(new TtsVoice(0x01, "Arabic", 0x01, "Youssef", "windows-1256", "ARM"));

            InternalList.Add(new TtsVoice(0x02, "Belgian", 0x00, "Sofie", "windows-1252", "DUB"));

            InternalList.Add(new TtsVoice(0x04, "Danish", 0x00, "Mette", "windows-1252", "DAD"));

            InternalList.Add(new TtsVoice(0x05, "German", 0x00, "Klaus", "windows-1252", "GED"));
            InternalList.Add(new TtsVoice(0x05, "German", 0x01, "Sarah", "windows-1252", "GED"));

            InternalList.Add(new TtsVoice(0x06, "English UK", 0x00, "Graham", "windows-1252", "ENG"));
            // These three carry language ID 0x08 while the entry above carries 0x06;
            // LanguageEquals puts 0x06, 0x08 and 0x09 in one group, so GetVoices returns all of
            // them together.
            InternalList.Add(new TtsVoice(0x08, "English UK", 0x01, "Lucy", "windows-1252", "ENG"));
            InternalList.Add(new TtsVoice(0x08, "English UK", 0x02, "Peter", "windows-1252", "ENG"));
            InternalList.Add(new TtsVoice(0x08, "English UK", 0x03, "Rachel", "windows-1252", "ENG"));

            InternalList.Add(new TtsVoice(0x09, "English US", 0x00, "Heather", "windows-1252", "ENU"));
            InternalList.Add(new TtsVoice(0x09, "English US", 0x01, "Laura", "windows-1252", "ENU"));
            InternalList.Add(new TtsVoice(0x09, "English US", 0x02, "Ryan", "windows-1252", "ENU"));

            InternalList.Add(new TtsVoice(0x0A, "Finnish", 0x00, "Sanna", "windows-1252", "FIF"));

            InternalList.Add(new TtsVoice(0x0B, "French FR", 0x00, "Alice", "windows-1252", "FRF"));
            InternalList.Add(new TtsVoice(0x0B, "French FR", 0x01, "Bruno", "windows-1252", "FRF"));
            InternalList.Add(new TtsVoice(0x0B, "French FR", 0x02, "Claire", "windows-1252", "FRF"));
            InternalList.Add(new TtsVoice(0x0B, "French FR", 0x03, "Julie", "windows-1252", "FRF"));

            InternalList.Add(new TtsVoice(0x0C, "French CA", 0x00, "Louise", "windows-1252", "FRC"));

            InternalList.Add(new TtsVoice(0x0E, "Italian", 0x00, "Chiara", "windows-1252", "ITI"));
            InternalList.Add(new TtsVoice(0x0E, "Italian", 0x01, "Vittorio", "windows-1252", "ITI"));

            InternalList.Add(new TtsVoice(0x0F, "Dutch", 0x00, "Femke", "windows-1252", "DUN"));
            InternalList.Add(new TtsVoice(0x0F, "Dutch", 0x01, "Max", "windows-1252", "DUN"));

            InternalList.Add(new TtsVoice(0x10, "Norwegian", 0x00, "Kari", "windows-1252", "NON"));
            InternalList.Add(new TtsVoice(0x10, "Norwegian", 0x01, "Olav", "windows-1252", "NON"));

            // Polish and Czech use the windows-1250 code page and Arabic uses windows-1256; every
            // other entry uses windows-1252.
            InternalList.Add(new TtsVoice(0x11, "Polish", 0x00, "Ania", "windows-1250", "POP"));

            InternalList.Add(new TtsVoice(0x12, "Portuguese", 0x00, "Celia", "windows-1252", "POE"));

            InternalList.Add(new TtsVoice(0x14, "Swedish", 0x00, "Elin", "windows-1252", "SWS"));
            InternalList.Add(new TtsVoice(0x14, "Swedish", 0x01, "Emma", "windows-1252", "SWS"));
            InternalList.Add(new TtsVoice(0x14, "Swedish", 0x02, "Erik", "windows-1252", "SWS"));

            InternalList.Add(new TtsVoice(0x15, "Spanish SP", 0x00, "Maria", "windows-1252", "SPS"));

            InternalList.Add(new TtsVoice(0x16, "Spanish US", 0x00, "Rosa", "windows-1252", "SPU"));

            InternalList.Add(new TtsVoice(0x17, "Czech", 0x00, "Eliska", "windows-1250", "CZC"));
        }

        /// <summary>
        /// Private, so new voices can only be added by extending the static constructor.
        /// </summary>
        private TtsVoice(byte languageId, string languageName, byte voiceId, string voiceName, string encoding, string languageAbbreviation)
        {
            this.languageId = languageId;
            this.languageName = languageName;
            this.languageAbbreviation = languageAbbreviation;

            this.voiceId = voiceId;
            this.voiceName = voiceName;

            this.encoding = encoding;
        }

        /// <summary>
        /// Language byte in the high half, voice byte in the low half: language 0x05 with voice
        /// 0x01 gives (0x05 &lt;&lt; 8) | 0x01 = 0x0501 = 1281.
        /// </summary>
        public ushort Id => (ushort)((LanguageId << 8) | VoiceId);

        public byte LanguageId => this.languageId;

        public byte VoiceId => this.voiceId;

        public string LanguageName => this.languageName;

        public string LanguageAbbreviation => this.languageAbbreviation;

        public string VoiceName => this.voiceName;

        /// <summary>
        /// Encoding.GetEncoding throws when the runtime does not know the stored code-page name.
        /// </summary>
        public Encoding Encoding => Encoding.GetEncoding(this.encoding);

        /// <summary>
        /// Joins the abbreviation, the fixed "_50_" part and the voice name upper-cased with the
        /// current culture, and always ends in a slash.
        /// </summary>
        public string FolderPath => $"B:/TTS/{this.LanguageAbbreviation}_50_{this.VoiceName.ToUpper()}/";

        public static bool HasVoice(int id) => GetVoice(id) != null;

        /// <summary>
        /// Linear search that returns the first voice whose Id equals the given int; a negative id
        /// or one above 0xFFFF can never match and yields null.
        /// </summary>
        public static TtsVoice GetVoice(int id)
        {
            foreach (TtsVoice voice in InternalList)
            {
                if (voice.Id == id)
                {
                    return voice;
                }
            }

            return null;
        }

        /// <summary>
        /// The result includes the given voice itself; a null argument gives an empty array,
        /// because LanguageEquals returns false for null.
        /// </summary>
        public static TtsVoice[] GetVoices(TtsVoice voice)
        {
            var v = new List<TtsVoice>();

            foreach (TtsVoice item in InternalList)
            {
                if (item.LanguageEquals(voice))
                {
                    v.Add(item);
                }
            }

            return v.ToArray();
        }

        /// <summary>
        /// Returns a new array, so callers cannot add to or remove from the internal list through
        /// it.
        /// </summary>
        public static TtsVoice[] GetVoices()
        {
            return InternalList.ToArray();
        }

        /// <summary>
        /// IDs 0x06, 0x08 and 0x09 form one group, 0x0B and 0x0C a second, and 0x15 and 0x16 a
        /// third; any other ID matches only itself. The grouping works both ways, so a 0x0C voice
        /// matches a 0x0B voice and the reverse.
        /// </summary>
        public bool LanguageEquals(TtsVoice voice)
        {
            if (voice == null)
            {
                return false;
            }

            switch (LanguageId)
            {
                case 0x06:
                case 0x08:
                case 0x09:
                    return voice.LanguageId == 0x06 || voice.LanguageId == 0x08 || voice.LanguageId == 0x09;
                case 0x0B:
                case 0x0C:
                    return voice.LanguageId == 0x0B || voice.LanguageId == 0x0C;
                case 0x15:
                case 0x16:
                    return voice.LanguageId == 0x15 || voice.LanguageId == 0x16;
                default:
                    return voice.LanguageId == LanguageId;
            }
        }

        public override string ToString()
        {
            return $"{LanguageName} ({VoiceName})";
        }
    }
}
