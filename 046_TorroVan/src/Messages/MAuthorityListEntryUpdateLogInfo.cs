namespace TorroVan.Messages {
    
    using Newtonsoft.Json;
    using System;
    
    
    /// <summary>
    /// Update log
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthorityListEntryUpdateLogInfo : MLoggingDetailBaseInfo {
        
        /// <summary>
        /// Old and new state
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MValueChangeInfo State;
        
        /// <summary>
        /// List of notification changes for this entry.
        /// </summary>
        [JsonProperty(PropertyName = "notifications")]
        public MAuthorityListEntryNotificationChangeInfo Notifications;
        
        /// <summary>
        /// Create a new instance of MAuthorityListEntryUpdateLogInfo with default values
        /// </summary>
        public MAuthorityListEntryUpdateLogInfo() {
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthorityListEntryUpdateLogInfo(MAuthorityListEntryUpdateLogInfo toCopy) : 
                base(toCopy) {
            // State and Notifications are cloned by runtime type, so nested change objects are not
            // shared. A null stays null.
            this.State = ((toCopy.State != null) ? ((MValueChangeInfo)(Activator.CreateInstance(toCopy.State.GetType(), toCopy.State))) : null);
            // The cloned notification change info copies its lists shallowly, so the log objects
            // inside them are still shared with the source.
            this.Notifications = ((toCopy.Notifications != null) ? ((MAuthorityListEntryNotificationChangeInfo)(Activator.CreateInstance(toCopy.Notifications.GetType(), toCopy.Notifications))) : null);
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public override void Initialize() {
            // Base first, then this class. Nothing here is reset, so State and Notifications are
            // kept.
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
