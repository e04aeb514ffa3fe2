namespace TorroVan.Messages {
    
    using Newtonsoft.Json;
    using System;
    
    
    /// <summary>
    /// An access control list to create: its content and its code.
    /// </summary>
    [System.SerializableAttribute()]
    public class MAccessControlListCreateData : MAccessControlListData {
        
        [JsonProperty(PropertyName = "code")]
        public MCode Code;
        
        public MAccessControlListCreateData() {
            this.InitializeSpecificFields();
        }
        
        public MAccessControlListCreateData(MAccessControlListCreateData toCopy) : 
                base(toCopy) {
            this.Code = ((toCopy.Code != null) ? ((MCode)(Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code))) : null);
        }

        public override void Initialize() {
            base.Initialize();
            this.InitializeSpecificFields();
        }
        
        private void InitializeSpecificFields() {
        }
    }
}
