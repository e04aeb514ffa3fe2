namespace TorroVan.Messages {
    using TorroVan.LowLevel;
    using Newtonsoft.Json;
    using System;
    
    
    /// <summary>
    /// Authority list information
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthorityListInfo : MAuthorityListCreateData {
        
        /// <summary>
        /// State of the authority list
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MState State;
        
        /// <summary>
        /// Create a new instance of MAuthorityListInfo with default values
        /// </summary>
        public MAuthorityListInfo() {
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthorityListInfo(MAuthorityListInfo toCopy) : 
                base(toCopy) {
            // State is cloned by runtime type after the base copies Code and the list data. A null
            // stays null.
            this.State = ((toCopy.State != null) ? ((MState)(Activator.CreateInstance(toCopy.State.GetType(), toCopy.State))) : null);
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public override void Initialize() {
            // The full chain runs from base data through to this class. None of them reset any
            // field.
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
