namespace TorroVan.Messages {
    
    using TorroVan.LowLevel;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// General configuration of the Authentication plugin
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthenticationMethodConfigurationMain : IMessage {
        
        /// <summary>
        /// The default authentication used when no method is specifically configured
        /// for an entrypoint
        /// </summary>
        [JsonProperty(PropertyName = "defaultMethod")]
        public MCode DefaultMethod;
        
        /// <summary>
        /// Enable/Disable the External API
        /// </summary>
        [JsonProperty(PropertyName = "externalEnabled")]
        public bool ExternalEnabled;
        
        /// <summary>
        /// Password used to authenticate the External application.
        /// </summary>
        [JsonProperty(PropertyName = "externalPassword")]
        public string ExternalPassword;
        
        /// <summary>
        /// List of IPs (Supporting IP ranges).
        /// </summary>
        [JsonProperty(PropertyName = "externalIPs")]
        public IList<string> ExternalIPs = new List<string>();
        
        /// <summary>
        /// Create a new instance of MAuthenticationMethodConfigurationMain with default values
        /// </summary>
        public MAuthenticationMethodConfigurationMain() {
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthenticationMethodConfigurationMain(MAuthenticationMethodConfigurationMain toCopy) {
            // Activator.CreateInstance calls the copy constructor of the runtime type, so a
            // subclass of MCode is copied as that subclass. This needs that type to have a public
            // constructor that takes one instance of itself. A null stays null.
            this.DefaultMethod = ((toCopy.DefaultMethod != null) ? ((MCode)(Activator.CreateInstance(toCopy.DefaultMethod.GetType(), toCopy.DefaultMethod))) : null);
            this.ExternalEnabled = toCopy.ExternalEnabled;
            this.ExternalPassword = toCopy.ExternalPassword;
            // Makes a new list so later adds or removes on the copy do not affect the source. The
            // strings are immutable, so this copy is fully independent. A null ExternalIPs in the
            // source throws ArgumentNullException here.
            this.ExternalIPs = new List<string>(toCopy.ExternalIPs);
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public virtual void Initialize() {
            // Resets ExternalEnabled only; DefaultMethod, ExternalPassword and ExternalIPs keep
            // their values.
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Initialize all the specific fields with default values
        /// </summary>
        private void InitializeSpecificFields() {
            // The external API starts disabled, so it is off unless someone turns it on.
            this.ExternalEnabled = false;
        }
    }
}
