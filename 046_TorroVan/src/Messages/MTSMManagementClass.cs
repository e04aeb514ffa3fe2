namespace TorroVan.Messages {
    
    using TorroVan.LowLevel;
    using Newtonsoft.Json;
    using System;
    
    
    /// <summary>
    /// A management class of the TSM storage engine, named by its code (the code a retention
    /// definition is linked to).
    /// </summary>
    [System.SerializableAttribute()]
    public class MTSMManagementClass : IMessage {
        
        [JsonProperty(PropertyName = "code")]
        public MCode Code;
        
        public MTSMManagementClass() {
            this.InitializeSpecificFields();
        }
        
        public MTSMManagementClass(MTSMManagementClass toCopy) {
            this.Code = ((toCopy.Code != null) ? ((MCode)(Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code))) : null);
        }

        public virtual void Initialize() {
            this.InitializeSpecificFields();
        }
        
        private void InitializeSpecificFields() {
        }
    }
}
