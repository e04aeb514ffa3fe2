namespace TorroVan.Messages {
    
    using Newtonsoft.Json;
    using System;
    
    
    /// <summary>
    /// Authentication configuration for a method MSAL
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthenticationMethodConfigurationMsal : MAuthenticationMethodConfigurationBase {
        
        /// <summary>
        /// Application (client) Id
        /// </summary>
        [JsonProperty(PropertyName = "clientId")]
        public string ClientId;
        
        /// <summary>
        /// Azure registration authority URL
        /// </summary>
        [JsonProperty(PropertyName = "authorityUrl")]
        public string AuthorityUrl;
        
        /// <summary>
        /// Client secret generated during Azure registration
        /// </summary>
        [JsonProperty(PropertyName = "secretKey")]
        public string SecretKey;
        
        /// <summary>
        /// Create a new instance of MAuthenticationMethodConfigurationMsal with default values
        /// </summary>
        public MAuthenticationMethodConfigurationMsal() {
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthenticationMethodConfigurationMsal(MAuthenticationMethodConfigurationMsal toCopy) : 
                base(toCopy) {
            // All three fields are strings, so copying the reference gives an independent copy.
            // SecretKey is copied as it stands.
            this.ClientId = toCopy.ClientId;
            this.AuthorityUrl = toCopy.AuthorityUrl;
            this.SecretKey = toCopy.SecretKey;
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public override void Initialize() {
            // Base first, then the MSAL fields. The MSAL fields have no defaults, so
            // reinitialization leaves ClientId, AuthorityUrl and SecretKey unchanged.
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
