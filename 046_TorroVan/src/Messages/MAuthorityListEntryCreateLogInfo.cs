namespace TorroVan.Messages {
    
    using TorroVan.LowLevel;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Creation log of a new entry
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthorityListEntryCreateLogInfo : IMessage {
        
        /// <summary>
        /// Code of the entry
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public string Code;
        
        /// <summary>
        /// State of the entry
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public string State;
        
        /// <summary>
        /// Labels of the entry
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedDescription> Labels = new List<MLocalizedDescription>();
        
        /// <summary>
        /// Descriptions of the entry
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();
        
        /// <summary>
        /// Notifications
        /// </summary>
        [JsonProperty(PropertyName = "notifications")]
        public IList<MAuthorityListEntryNotificationLogInfo> Notifications = new List<MAuthorityListEntryNotificationLogInfo>();
        
        /// <summary>
        /// Create a new instance of MAuthorityListEntryCreateLogInfo with default values
        /// </summary>
        public MAuthorityListEntryCreateLogInfo() {
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthorityListEntryCreateLogInfo(MAuthorityListEntryCreateLogInfo toCopy) {
            // Code and State are plain strings here, not MCode/MState, because a log records them
            // as text.
            this.Code = toCopy.Code;
            // The lists are new but hold the same label and description objects.
            this.Labels = new List<MLocalizedDescription>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            this.State = toCopy.State;
            // Shallow copy: the list is new but holds the same notification log objects as the
            // source.
            this.Notifications = new List<MAuthorityListEntryNotificationLogInfo>(toCopy.Notifications);
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public virtual void Initialize() {
            // Nothing is reset, so a reinitialized log still holds its data.
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Initialize all the specific fields with default values
        /// </summary>
        private void InitializeSpecificFields() {
        }
    }
}
