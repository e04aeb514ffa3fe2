namespace TorroVan.Messages {
    ///<summary>
    ///Class <code>MTicketCreateData</code> is used to create or update a <code>Ticket</code> item.
    ///</summary>
    [System.Serializable]
    public class MTicketCreateData : TorroVan.LowLevel.IMessage {

        ///<summary>
        ///Property <code>user</code> contains the mandatory <code>MCode</code> of the user of the ticket.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "user")]
        public MCode User;

        ///<summary>
        ///Property <code>validityDate</code> indicates when the ticket expires.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "validityDate")]
        public System.DateTime? ValidityDate;

        ///<summary>
        ///Property <code>oneTime</code> indicates how many times the ticket is usable (if set to true, the ticket can only 
        /// be served one time).
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "oneTime")]
        public bool OneTime;

        ///<summary>
        ///Class <code>MTicketCreateData</code> is used to create or update a <code>Ticket</code> item.
        ///</summary>
        public MTicketCreateData() {
            // A new ticket is single-use unless OneTime is set to false.
            InitializeSpecificFields();
        }
        
        ///<summary>
        ///Class <code>MTicketCreateData</code> is used to create or update a <code>Ticket</code> item.
        ///</summary>
        public MTicketCreateData(MTicketCreateData toCopy) {
            // User is copied through its runtime type's copy constructor. ValidityDate is a
            // nullable value, so it is copied directly.
            User = toCopy.User != null ? (MCode) System.Activator.CreateInstance(toCopy.User.GetType(), new object[] {toCopy.User}) : null;
            ValidityDate = toCopy.ValidityDate;
            OneTime = toCopy.OneTime;
        }

        public virtual void Initialize() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Only OneTime has a default. ValidityDate stays null until it is set.
        /// </summary>
        private void InitializeSpecificFields() {
            OneTime = true;
        }
    }
}
