/*
 * Holds eight string settings that Newtonsoft.Json reads and writes under camel-case property
 * names, plus a copy constructor that copies another instance field by field. The default
 * constructor and Initialize both go through InitializeSpecificFields, which sets nothing, so
 * every field stays null until it is assigned or deserialized.
 */
using System;
using Newtonsoft.Json;

namespace TorroVan.Messages {
    /// <summary>
    /// TMS configuration data
    /// </summary>
    [Serializable]
    public class MTSMConfiguration : TorroVan.LowLevel.IMessage {
        [JsonProperty(PropertyName = "node")]
        public string Node;
        
        [JsonProperty(PropertyName = "owner")]
        public string Owner;

        [JsonProperty(PropertyName = "ownerPassword")]
        public string OwnerPassword;

        [JsonProperty(PropertyName = "options")]
        public string Options;

        [JsonProperty(PropertyName = "user")]
        public string User;

        [JsonProperty(PropertyName = "userPassword")]
        public string UserPassword;

        [JsonProperty(PropertyName = "configurationFile")]
        public string ConfigurationFile;

        [JsonProperty(PropertyName = "logFile")]
        public string LogFile;

        /// <summary>
        /// Default constructor
        /// </summary>        
        public MTSMConfiguration() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copies all eight fields; strings are immutable, so changing a field on either instance
        /// later leaves the other unchanged.
        /// </summary>
        public MTSMConfiguration(MTSMConfiguration toCopy) {
            Node = toCopy.Node;
            Owner = toCopy.Owner;
            OwnerPassword = toCopy.OwnerPassword;
            Options = toCopy.Options;
            User = toCopy.User;
            UserPassword = toCopy.UserPassword;
            ConfigurationFile = toCopy.ConfigurationFile;
            LogFile = toCopy.LogFile;
        }

        /// <summary>
        /// Virtual so a derived type can override it, call base.Initialize and then reset its own
        /// fields, as the derived message types here do.
        /// </summary>
        public virtual void Initialize() {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields() {
        }
    }
}
