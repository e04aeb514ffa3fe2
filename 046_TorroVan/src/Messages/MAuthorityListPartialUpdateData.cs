namespace TorroVan.Messages {
    
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Data reserved for partial update of authority list
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthorityListPartialUpdateData : MAuthorityListBaseData {
        
        /// <summary>
        /// Entries to be created
        /// </summary>
        [JsonProperty(PropertyName = "createdEntries")]
        public IList<MAuthorityListEntryData> CreatedEntries = new List<MAuthorityListEntryData>();
        
        /// <summary>
        /// Entries to be updated
        /// </summary>
        [JsonProperty(PropertyName = "updatedEntries")]
        public IList<MAuthorityListEntryData> UpdatedEntries = new List<MAuthorityListEntryData>();
        
        /// <summary>
        /// Entries to be deleted
        /// </summary>
        [JsonProperty(PropertyName = "deletedEntries")]
        public IList<MCode> DeletedEntries = new List<MCode>();
        
        /// <summary>
        /// Create a new instance of MAuthorityListPartialUpdateData with default values
        /// </summary>
        public MAuthorityListPartialUpdateData() {
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthorityListPartialUpdateData(MAuthorityListPartialUpdateData toCopy) : 
                base(toCopy) {
            // Shallow: the new lists hold the same entry objects as the source.
            this.CreatedEntries = new List<MAuthorityListEntryData>(toCopy.CreatedEntries);
            this.UpdatedEntries = new List<MAuthorityListEntryData>(toCopy.UpdatedEntries);
            // DeletedEntries holds codes only, not full entries.
            this.DeletedEntries = new List<MCode>(toCopy.DeletedEntries);
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public override void Initialize() {
            // No list is emptied by reinitialization.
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
