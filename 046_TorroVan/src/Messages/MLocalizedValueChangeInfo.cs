using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

#pragma warning disable 1574

namespace TorroVan.Messages
{
    /// <summary>
    /// One language's value change in an audit entry, pairing a language code with change data.
    /// </summary>
    [Serializable]
    public class MLocalizedValueChangeInfo : IMessage
    {
        /// <summary>
        /// The possible values for the property Language.
        /// </summary>
        public static readonly string LANGUAGE_ENGLISH = "EN";
        /// <summary>
        /// Same code list as MLocalizedItem but declared separately, so a code added in one class
        /// must be added in the other by hand.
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
        /// Instantiates the object MLocalizedValueChangeInfo with default values.
        /// </summary>
        public MLocalizedValueChangeInfo()
        {
         InitializeSpecificFields();
        }
        /// <summary>
        /// Copy constructor for the object MLocalizedValueChangeInfo.
        /// </summary>
        /// <param name="toCopy">The object from which to copy all data.</param>
        public MLocalizedValueChangeInfo(MLocalizedValueChangeInfo toCopy)
        {

            // Language is a plain string copy.
            this.Language = toCopy.Language;
            // Change data is cloned through its runtime type's copy constructor so subclasses
            // survive the copy; null stays null.
            this.Data = toCopy.Data == null ? null : (MValueChangeInfo)System.Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data);
        }
        [JsonProperty(PropertyName = "language")]
        public string Language;
        [JsonProperty(PropertyName = "data")]
        public MValueChangeInfo Data;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public virtual void Initialize()
        {
         // Nothing is reset; language and data keep their values.
         InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
