namespace TorroVan.Messages {
    
    using TorroVan.LowLevel;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Deletion log
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthorityListEntryDeleteLogInfo : IMessage {
        
        /// <summary>
        /// Code of the entry
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public string Code;
        
        /// <summary>
        /// Labels of the entry
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedDescription> Labels = new List<MLocalizedDescription>();
        
        /// <summary>
        /// Create a new instance of MAuthorityListEntryDeleteLogInfo with default values
        /// </summary>
        public MAuthorityListEntryDeleteLogInfo() {
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthorityListEntryDeleteLogInfo(MAuthorityListEntryDeleteLogInfo toCopy) {
            // Code is a string, so it is an independent copy. Labels is a new list that holds the
            // same description objects.
            this.Code = toCopy.Code;
            this.Labels = new List<MLocalizedDescription>(toCopy.Labels);
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public virtual void Initialize() {
            // There are no defaults, so nothing is cleared.
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Initialize all the specific fields with default values
        /// </summary>
        private void InitializeSpecificFields() {
        }
    }
}
