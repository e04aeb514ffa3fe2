namespace TorroVan.Messages {
    
    using TorroVan.LowLevel;
    using Newtonsoft.Json;
    using System;
    
    
    /// <summary>
    /// Notification log information
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthorityListEntryNotificationLogInfo : IMessage {
        
        /// <summary>
        /// Notified user or user group
        /// </summary>
        [JsonProperty(PropertyName = "notified")]
        public string Notified;
        
        /// <summary>
        /// Notified usergroup if set
        /// </summary>
        [JsonProperty(PropertyName = "group")]
        public bool Group;
        
        /// <summary>
        /// Create a new instance of MAuthorityListEntryNotificationLogInfo with default values
        /// </summary>
        public MAuthorityListEntryNotificationLogInfo() {
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthorityListEntryNotificationLogInfo(MAuthorityListEntryNotificationLogInfo toCopy) {
            // Both fields are a string and a bool, so this copy is independent of the source.
            this.Notified = toCopy.Notified;
            // Group tells how to read Notified: true for a user group, false for a user.
            this.Group = toCopy.Group;
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public virtual void Initialize() {
            // There are no defaults, so Notified and Group are not reset.
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Initialize all the specific fields with default values
        /// </summary>
        private void InitializeSpecificFields() {
        }
    }
}
