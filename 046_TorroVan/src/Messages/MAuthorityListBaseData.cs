namespace TorroVan.Messages {
    
    using TorroVan.LowLevel;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    
    /// <summary>
    /// Base data for an authority list
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthorityListBaseData : IMessage {
        
        /// <summary>
        /// True if the new created entries should have automated codes. Prohibits manual codes.
        /// </summary>
        [JsonProperty(PropertyName = "autoid")]
        public bool Autoid;
        
        /// <summary>
        /// Languages list
        /// </summary>
        [JsonProperty(PropertyName = "languages")]
        public IList<string> Languages = new List<string>();
        
        /// <summary>
        /// Configurable list of labels.
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();
        
        /// <summary>
        /// Configurable list of localized descriptions.
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();
        
        /// <summary>
        /// Value accepted in Languages
        /// </summary>
        public static readonly string LANGUAGES_ENGLISH = "EN";

        /// <summary>
        /// Value accepted in Languages
        /// </summary>
        public static readonly string LANGUAGES_FRENCH = "FR";

        /// <summary>
        /// Value accepted in Languages
        /// </summary>
        public static readonly string LANGUAGES_DUTCH = "NL";

        /// <summary>
        /// Value accepted in Languages
        /// </summary>
        public static readonly string LANGUAGES_GERMAN = "DE";

        /// <summary>
        /// Value accepted in Languages
        /// </summary>
        public static readonly string LANGUAGES_SPANISH = "ES";

        /// <summary>
        /// Value accepted in Languages
        /// </summary>
        public static readonly string LANGUAGES_ITALIAN = "IT";

        /// <summary>
        /// Value accepted in Languages
        /// </summary>
        public static readonly string LANGUAGES_PORTUGUESE = "PT";

        /// <summary>
        /// Value accepted in Languages
        /// </summary>
        public static readonly string LANGUAGES_FINNISH = "FI";

        /// <summary>
        /// Value accepted in Languages
        /// </summary>
        public static readonly string LANGUAGES_SWEDISH = "SV";

        /// <summary>
        /// Value accepted in Languages
        /// </summary>
        public static readonly string LANGUAGES_DANISH = "DA";

        /// <summary>
        /// Value accepted in Languages
        /// </summary>
        public static readonly string LANGUAGES_NORWEGIAN = "NO";

        /// <summary>
        /// Value accepted in Languages
        /// </summary>
        public static readonly string LANGUAGES_RUSSIAN = "RU";

        /// <summary>
        /// Value accepted in Languages
        /// </summary>
        public static readonly string LANGUAGES_JAPANESE = "JA";

        /// <summary>
        /// Value accepted in Languages
        /// </summary>
        public static readonly string LANGUAGES_ARABIC = "AR";

        /// <summary>
        /// All values accepted in Languages
        /// </summary>
        public static readonly string[] ALL_LANGUAGES = new string[] {
                LANGUAGES_ENGLISH,
                LANGUAGES_FRENCH,
                LANGUAGES_DUTCH,
                LANGUAGES_GERMAN,
                LANGUAGES_SPANISH,
                LANGUAGES_ITALIAN,
                LANGUAGES_PORTUGUESE,
                LANGUAGES_FINNISH,
                LANGUAGES_SWEDISH,
                LANGUAGES_DANISH,
                LANGUAGES_NORWEGIAN,
                LANGUAGES_RUSSIAN,
                LANGUAGES_JAPANESE,
                LANGUAGES_ARABIC};
        
        /// <summary>
        /// Create a new instance of MAuthorityListBaseData with default values
        /// </summary>
        public MAuthorityListBaseData() {
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthorityListBaseData(MAuthorityListBaseData toCopy) {
            // Autoid is a bool and is copied by value.
            this.Autoid = toCopy.Autoid;
            // Languages is copied without checking it against ALL_LANGUAGES, so the copy keeps
            // whatever codes the source held.
            this.Languages = new List<string>(toCopy.Languages);
            // Each MLocalizedLabel is cloned through its runtime type, so editing a label through
            // the copy leaves the source alone. A null list in the source throws
            // ArgumentNullException.
            this.Labels = toCopy.Labels.Select(l => (MLocalizedLabel)Activator.CreateInstance(l.GetType(), l)).ToList();
            // Same for the description objects.
            this.Descriptions = toCopy.Descriptions.Select(d => (MLocalizedDescription)Activator.CreateInstance(d.GetType(), d)).ToList();
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public virtual void Initialize() {
            // There are no defaults, so reinitialization does not clear Autoid or the three lists.
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Initialize all the specific fields with default values
        /// </summary>
        private void InitializeSpecificFields() {
        }
    }
}
