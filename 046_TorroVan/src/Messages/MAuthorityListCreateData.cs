namespace TorroVan.Messages {
    
    using Newtonsoft.Json;
    using System;
    
    
    /// <summary>
    /// Data used for the creation of an authority list
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthorityListCreateData : MAuthorityListData {
        
        /// <summary>
        /// Creation code of the list. Mandatory.
        /// (Must be '_' if <code>autoid</code> is true)
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code;
        
        /// <summary>
        /// Create a new instance of MAuthorityListCreateData with default values
        /// </summary>
        public MAuthorityListCreateData() {
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthorityListCreateData(MAuthorityListCreateData toCopy) : 
                base(toCopy) {
            // Copies Code through its runtime type's copy constructor, so the copy does not share
            // the MCode object with the source. A null stays null.
            this.Code = ((toCopy.Code != null) ? ((MCode)(Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code))) : null);
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public override void Initialize() {
            // Base first, then this class. Code has no default, so reinitialization leaves it set.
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
