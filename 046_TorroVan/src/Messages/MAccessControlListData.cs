namespace TorroVan.Messages {
    
    using TorroVan.LowLevel;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Content of an access control list: its entries, each granting rights to the world, a role,
    /// a user group or a user.
    /// </summary>
    [System.SerializableAttribute()]
    public class MAccessControlListData : IMessage {
        
        [JsonProperty(PropertyName = "entries")]
        public IList<MAccessControlListEntryData> Entries = new List<MAccessControlListEntryData>();
        
        public MAccessControlListData() {
            this.InitializeSpecificFields();
        }
        
        public MAccessControlListData(MAccessControlListData toCopy) {
            this.Entries = new List<MAccessControlListEntryData>(toCopy.Entries);
        }

        public virtual void Initialize() {
            this.InitializeSpecificFields();
        }
        
        private void InitializeSpecificFields() {
        }
    }
}
