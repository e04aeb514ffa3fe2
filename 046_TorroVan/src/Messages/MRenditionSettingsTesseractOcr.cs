/*
 * Carries the language choice for OCR rendition as a JSON message, a list of codes that
 * Newtonsoft.Json reads and writes under the key "ocrLanguagesToUse". The static strings name the
 * fourteen known codes and ALL_OCRLANGUAGESTOUSE gathers them, but nothing in the class rejects a
 * code outside that set. Instances start from the default constructor with an empty list, or from
 * the copy constructor.
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class MRenditionSettingsTesseractOcr : TorroVan.LowLevel.IMessage
    {
        public static readonly string OCRLANGUAGESTOUSE_ENGLISH = "EN";

        public static readonly string OCRLANGUAGESTOUSE_FRENCH = "FR";

        public static readonly string OCRLANGUAGESTOUSE_DUTCH = "NL";

        public static readonly string OCRLANGUAGESTOUSE_GERMAN = "DE";

        public static readonly string OCRLANGUAGESTOUSE_SPANISH = "ES";

        public static readonly string OCRLANGUAGESTOUSE_ITALIAN = "IT";

        public static readonly string OCRLANGUAGESTOUSE_PORTUGUESE = "PT";

        public static readonly string OCRLANGUAGESTOUSE_FINNISH = "FI";

        public static readonly string OCRLANGUAGESTOUSE_SWEDISH = "SV";

        public static readonly string OCRLANGUAGESTOUSE_DANISH = "DA";

        public static readonly string OCRLANGUAGESTOUSE_NORWEGIAN = "NO";

        public static readonly string OCRLANGUAGESTOUSE_RUSSIAN = "RU";

        public static readonly string OCRLANGUAGESTOUSE_JAPANESE = "JA";

        public static readonly string OCRLANGUAGESTOUSE_ARABIC = "AR";

        /// <summary>
        /// Must stay below the fourteen code fields: static initializers run in textual order, so
        /// declaring it earlier would fill it with nulls.
        /// </summary>
        public static readonly string[] ALL_OCRLANGUAGESTOUSE = new string[] {
                OCRLANGUAGESTOUSE_ENGLISH,
                OCRLANGUAGESTOUSE_FRENCH,
                OCRLANGUAGESTOUSE_DUTCH,
                OCRLANGUAGESTOUSE_GERMAN,
                OCRLANGUAGESTOUSE_SPANISH,
                OCRLANGUAGESTOUSE_ITALIAN,
                OCRLANGUAGESTOUSE_PORTUGUESE,
                OCRLANGUAGESTOUSE_FINNISH,
                OCRLANGUAGESTOUSE_SWEDISH,
                OCRLANGUAGESTOUSE_DANISH,
                OCRLANGUAGESTOUSE_NORWEGIAN,
                OCRLANGUAGESTOUSE_RUSSIAN,
                OCRLANGUAGESTOUSE_JAPANESE,
                OCRLANGUAGESTOUSE_ARABIC};

        /// <summary>
        /// Liste des langues utilisées par le moteur pour réconnaître les mots dans un texte par ocr.
        /// </summary>
        [JsonProperty(PropertyName = "ocrLanguagesToUse")]
        public IList<string> OcrLanguagesToUse = new List<string>();

        /// <summary>
        /// The list comes from its field initializer and InitializeSpecificFields assigns nothing,
        /// so a new message holds no language code until the caller adds one.
        /// </summary>
        public MRenditionSettingsTesseractOcr()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Builds a new list so adding or removing codes on the copy leaves the source untouched,
        /// while the strings are shared. A null list on toCopy, as an explicit JSON null leaves it,
        /// makes the List constructor throw ArgumentNullException.
        /// </summary>
        public MRenditionSettingsTesseractOcr(MRenditionSettingsTesseractOcr toCopy)
        {
            this.OcrLanguagesToUse = new List<string>(toCopy.OcrLanguagesToUse);
        }

        /// <summary>
        /// Goes through the same private step as the constructor; that step changes nothing, so an
        /// existing list is kept as it is.
        /// </summary>
        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
