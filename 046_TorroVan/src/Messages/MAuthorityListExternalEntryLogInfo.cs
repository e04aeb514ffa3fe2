namespace TorroVan.Messages {
    
    using TorroVan.LowLevel;
    using Newtonsoft.Json;
    using System;
    
    
    /// <summary>
    /// External entries log information
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthorityListExternalEntryLogInfo : IMessage {
        
        /// <summary>
        /// Table name
        /// </summary>
        [JsonProperty(PropertyName = "table")]
        public MValueChangeInfo Table;
        
        /// <summary>
        /// Name column name
        /// </summary>
        [JsonProperty(PropertyName = "nameColumn")]
        public MValueChangeInfo NameColumn;
        
        /// <summary>
        /// Language column name
        /// </summary>
        [JsonProperty(PropertyName = "languageColumn")]
        public MValueChangeInfo LanguageColumn;
        
        /// <summary>
        /// Label column name
        /// </summary>
        [JsonProperty(PropertyName = "labelColumn")]
        public MValueChangeInfo LabelColumn;
        
        /// <summary>
        /// Description column name
        /// </summary>
        [JsonProperty(PropertyName = "descriptionColumn")]
        public MValueChangeInfo DescriptionColumn;
        
        /// <summary>
        /// Create a new instance of MAuthorityListExternalEntryLogInfo with default values
        /// </summary>
        public MAuthorityListExternalEntryLogInfo() {
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthorityListExternalEntryLogInfo(MAuthorityListExternalEntryLogInfo toCopy) {
            // Each column change is cloned only when present. A null means that column was not
            // part of the logged change, and it stays null.
            this.Table = ((toCopy.Table != null) ? ((MValueChangeInfo)(Activator.CreateInstance(toCopy.Table.GetType(), toCopy.Table))) : null);
            this.NameColumn = ((toCopy.NameColumn != null) ? ((MValueChangeInfo)(Activator.CreateInstance(toCopy.NameColumn.GetType(), toCopy.NameColumn))) : null);
            this.LanguageColumn = ((toCopy.LanguageColumn != null) ? ((MValueChangeInfo)(Activator.CreateInstance(toCopy.LanguageColumn.GetType(), toCopy.LanguageColumn))) : null);
            this.LabelColumn = ((toCopy.LabelColumn != null) ? ((MValueChangeInfo)(Activator.CreateInstance(toCopy.LabelColumn.GetType(), toCopy.LabelColumn))) : null);
            // The runtime type of every non-null value must have a public copy constructor, or
            // CreateInstance throws.
            this.DescriptionColumn = ((toCopy.DescriptionColumn != null) ? ((MValueChangeInfo)(Activator.CreateInstance(toCopy.DescriptionColumn.GetType(), toCopy.DescriptionColumn))) : null);
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public virtual void Initialize() {
            // There are no defaults, so the five change values are kept.
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Initialize all the specific fields with default values
        /// </summary>
        private void InitializeSpecificFields() {
        }
    }
}
