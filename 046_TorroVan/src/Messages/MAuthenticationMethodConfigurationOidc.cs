namespace TorroVan.Messages {
    
    using Newtonsoft.Json;
    using System;
    
    
    /// <summary>
    /// Authentication configuration for a method OIDC
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthenticationMethodConfigurationOidc : MAuthenticationMethodConfigurationBase {
        
        /// <summary>
        /// Discovery endpoint URL
        /// </summary>
        [JsonProperty(PropertyName = "discoveryURL")]
        public string DiscoveryURL;
        
        /// <summary>
        /// Client ID
        /// </summary>
        [JsonProperty(PropertyName = "clientId")]
        public string ClientId;
        
        /// <summary>
        /// Client secret generated for the client
        /// </summary>
        [JsonProperty(PropertyName = "clientSecret")]
        public string ClientSecret;
        
        /// <summary>
        /// Create a new instance of MAuthenticationMethodConfigurationOidc with default values
        /// </summary>
        public MAuthenticationMethodConfigurationOidc() {
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthenticationMethodConfigurationOidc(MAuthenticationMethodConfigurationOidc toCopy) : 
                base(toCopy) {
            // The fields are strings, so plain assignment is enough for an independent copy.
            // ClientSecret is carried over as it stands.
            this.DiscoveryURL = toCopy.DiscoveryURL;
            this.ClientId = toCopy.ClientId;
            this.ClientSecret = toCopy.ClientSecret;
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public override void Initialize() {
            // Only base state is reset, because the OIDC fields have no defaults. DiscoveryURL,
            // ClientId and ClientSecret survive reinitialization.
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
