namespace TorroVan.Messages {
    
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Data associated with an authority list
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthorityListData : MAuthorityListBaseData {
        
        /// <summary>
        /// List of entries
        /// </summary>
        [JsonProperty(PropertyName = "entries")]
        public IList<MAuthorityListEntryData> Entries = new List<MAuthorityListEntryData>();
        
        /// <summary>
        /// Create a new instance of MAuthorityListData with default values
        /// </summary>
        public MAuthorityListData() {
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthorityListData(MAuthorityListData toCopy) : 
                base(toCopy) {
            // Shallow copy: the list is new but holds the same entry objects. Changing an entry's
            // code, state or labels through the copy also changes the source.
            this.Entries = new List<MAuthorityListEntryData>(toCopy.Entries);
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public override void Initialize() {
            // Entries is not emptied by reinitialization.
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
