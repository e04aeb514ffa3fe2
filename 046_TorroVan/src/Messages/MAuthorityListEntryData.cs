namespace TorroVan.Messages {
    
    using TorroVan.LowLevel;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Information on an entry associated with an authority list
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthorityListEntryData : IMessage {
        
        /// <summary>
        /// Code of the entry. Mandatory
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code;
        
        /// <summary>
        /// Information on entry state
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MState State;
        
        /// <summary>
        /// Configurable list of labels. This is list is limited to the languages configured for the list.
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedDescription> Labels = new List<MLocalizedDescription>();
        
        /// <summary>
        /// Configurable list of localized descriptions.
        /// This is list is limited to the languages configured for the list.
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();
        
        /// <summary>
        /// Users to notify about entry values changes
        /// </summary>
        [JsonProperty(PropertyName = "usersToNotify")]
        public IList<MCode> UsersToNotify = new List<MCode>();
        
        /// <summary>
        /// User groups to notify about entry values changes
        /// </summary>
        [JsonProperty(PropertyName = "usergroupsToNotify")]
        public IList<MCode> UsergroupsToNotify = new List<MCode>();
        
        /// <summary>
        /// Create a new instance of MAuthorityListEntryData with default values
        /// </summary>
        public MAuthorityListEntryData() {
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthorityListEntryData(MAuthorityListEntryData toCopy) {
            // Code and State are cloned through their runtime type's copy constructor. Each must
            // exist and be public, or CreateInstance throws MissingMethodException.
            this.Code = ((toCopy.Code != null) ? ((MCode)(Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code))) : null);
            this.State = ((toCopy.State != null) ? ((MState)(Activator.CreateInstance(toCopy.State.GetType(), toCopy.State))) : null);
            // The lists are new but the localized items are the same objects as in the source.
            this.Labels = new List<MLocalizedDescription>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            // Shallow: the copy shares the MCode objects of users and groups with the source.
            this.UsersToNotify = new List<MCode>(toCopy.UsersToNotify);
            this.UsergroupsToNotify = new List<MCode>(toCopy.UsergroupsToNotify);
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public virtual void Initialize() {
            // There are no defaults, so Code, State and all lists survive reinitialization.
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Initialize all the specific fields with default values
        /// </summary>
        private void InitializeSpecificFields() {
        }
    }
}
