namespace TorroVan.Messages {
    
    using TorroVan.LowLevel;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Information on changes in notifications.
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthorityListEntryNotificationChangeInfo : IMessage {
        
        /// <summary>
        /// Created notifications
        /// </summary>
        [JsonProperty(PropertyName = "createdNotifications")]
        public IList<MAuthorityListEntryNotificationLogInfo> CreatedNotifications = new List<MAuthorityListEntryNotificationLogInfo>();
        
        /// <summary>
        /// Deleted notification
        /// </summary>
        [JsonProperty(PropertyName = "deletedNotification")]
        public IList<MAuthorityListEntryNotificationLogInfo> DeletedNotification = new List<MAuthorityListEntryNotificationLogInfo>();
        
        /// <summary>
        /// Create a new instance of MAuthorityListEntryNotificationChangeInfo with default values
        /// </summary>
        public MAuthorityListEntryNotificationChangeInfo() {
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthorityListEntryNotificationChangeInfo(MAuthorityListEntryNotificationChangeInfo toCopy) {
            // Both lists are new but share the same notification log objects with the source. A
            // null list in the source throws ArgumentNullException.
            this.CreatedNotifications = new List<MAuthorityListEntryNotificationLogInfo>(toCopy.CreatedNotifications);
            // The JSON name "deletedNotification" is singular. Renaming it would break clients
            // that read it.
            this.DeletedNotification = new List<MAuthorityListEntryNotificationLogInfo>(toCopy.DeletedNotification);
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public virtual void Initialize() {
            // There are no defaults, so both lists keep their contents.
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Initialize all the specific fields with default values
        /// </summary>
        private void InitializeSpecificFields() {
        }
    }
}
