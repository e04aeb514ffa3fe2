using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    /// <summary>
    /// Base for text tied to a language code.
    /// </summary>
    [Serializable]
    public class MLocalizedItem : IMessage
    {
        /// <summary>
        /// The possible values for the property Language.
        /// </summary>
        public static readonly string LANGUAGE_ENGLISH = "EN";
        /// <summary>
        /// Language codes are two upper-case letters and are compared as exact strings, so
        /// lower-case input would not match these constants.
        /// </summary>
        public static readonly string LANGUAGE_FRENCH = "FR";
        public static readonly string LANGUAGE_DUTCH = "NL";
        public static readonly string LANGUAGE_GERMAN = "DE";
        public static readonly string LANGUAGE_SPANISH = "ES";
        public static readonly string LANGUAGE_ITALIAN = "IT";
        public static readonly string LANGUAGE_PORTUGUESE = "PT";
        public static readonly string LANGUAGE_FINNISH = "FI";
        public static readonly string LANGUAGE_SWEDISH = "SV";
        public static readonly string LANGUAGE_DANISH = "DA";
        public static readonly string LANGUAGE_NORWEGIAN = "NO";
        public static readonly string LANGUAGE_RUSSIAN = "RU";
        public static readonly string LANGUAGE_JAPANESE = "JA";
        public static readonly string LANGUAGE_ARABIC = "AR";
        /// <summary>
        /// The possible values for the property Language as a collection.
        /// </summary>
        public static readonly string[] ALL_LANGUAGE = 
            new string[] {
                LANGUAGE_ENGLISH,
      LANGUAGE_FRENCH,
      LANGUAGE_DUTCH,
      LANGUAGE_GERMAN,
      LANGUAGE_SPANISH,
      LANGUAGE_ITALIAN,
      LANGUAGE_PORTUGUESE,
      LANGUAGE_FINNISH,
      LANGUAGE_SWEDISH,
      LANGUAGE_DANISH,
      LANGUAGE_NORWEGIAN,
      LANGUAGE_RUSSIAN,
      LANGUAGE_JAPANESE,
      LANGUAGE_ARABIC
            };
        /// <summary>
        /// Instantiates the object MLocalizedItem with default values.
        /// </summary>
        public MLocalizedItem()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLocalizedItem.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLocalizedItem(MLocalizedItem toCopy)
        {

            // Language is the only field at this level; subclasses copy their own through the base
            // constructor chain.
            this.Language = toCopy.Language;
        }
        [JsonProperty(PropertyName = "language")]
        public string Language;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void Initialize()
        {
         // Language is not cleared by a reset.
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
