namespace TorroVan.Messages {
    
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Update authority list log
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthorityListUpdateLogInfo : MLoggingDetailBaseInfo {
        
        /// <summary>
        /// Old and new external entries information
        /// </summary>
        [JsonProperty(PropertyName = "externalEntries")]
        public MAuthorityListExternalEntryLogInfo ExternalEntries;
        
        /// <summary>
        /// Old and new autoid value
        /// </summary>
        [JsonProperty(PropertyName = "autoId")]
        public MValueChangeInfo AutoId;
        
        /// <summary>
        /// Old and new localized languages
        /// </summary>
        [JsonProperty(PropertyName = "languages")]
        public IList<MValueChangeInfo> Languages = new List<MValueChangeInfo>();
        
        /// <summary>
        /// List of entries which were created
        /// </summary>
        [JsonProperty(PropertyName = "createdEntries")]
        public IList<MAuthorityListEntryCreateLogInfo> CreatedEntries = new List<MAuthorityListEntryCreateLogInfo>();
        
        /// <summary>
        /// List of entries which were updated
        /// </summary>
        [JsonProperty(PropertyName = "updatedEntries")]
        public IList<MAuthorityListEntryUpdateLogInfo> UpdatedEntries = new List<MAuthorityListEntryUpdateLogInfo>();
        
        /// <summary>
        /// List of entries which were deleted
        /// </summary>
        [JsonProperty(PropertyName = "deletedEntries")]
        public IList<MAuthorityListEntryDeleteLogInfo> DeletedEntries = new List<MAuthorityListEntryDeleteLogInfo>();
        
        /// <summary>
        /// Create a new instance of MAuthorityListUpdateLogInfo with default values
        /// </summary>
        public MAuthorityListUpdateLogInfo() {
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthorityListUpdateLogInfo(MAuthorityListUpdateLogInfo toCopy) : 
                base(toCopy) {
            // Shallow: the copy shares the same MValueChangeInfo objects as the source.
            this.Languages = new List<MValueChangeInfo>(toCopy.Languages);
            // ExternalEntries and AutoId are cloned by runtime type, so those objects are not
            // shared. Their own contents are copied only as deep as their own copy constructors
            // go.
            this.ExternalEntries = ((toCopy.ExternalEntries != null) ? ((MAuthorityListExternalEntryLogInfo)(Activator.CreateInstance(toCopy.ExternalEntries.GetType(), toCopy.ExternalEntries))) : null);
            this.AutoId = ((toCopy.AutoId != null) ? ((MValueChangeInfo)(Activator.CreateInstance(toCopy.AutoId.GetType(), toCopy.AutoId))) : null);
            // The three entry log lists are new lists that hold the same log objects as the
            // source.
            this.CreatedEntries = new List<MAuthorityListEntryCreateLogInfo>(toCopy.CreatedEntries);
            this.UpdatedEntries = new List<MAuthorityListEntryUpdateLogInfo>(toCopy.UpdatedEntries);
            this.DeletedEntries = new List<MAuthorityListEntryDeleteLogInfo>(toCopy.DeletedEntries);
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public override void Initialize() {
            // Base first, then this class. Nothing here is reset, so the logged changes survive
            // reinitialization.
            base.Initialize();
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Initialize all the specific fields with default values
        /// </summary>
        private void InitializeSpecificFields() {
        }
    }
}
