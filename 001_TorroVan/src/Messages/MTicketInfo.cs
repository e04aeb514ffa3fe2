namespace TorroVan.Messages {
    ///<summary>
    ///Class <code>MTicketInfo</code> provides details on a <code>Ticket</code> resource.
    ///</summary>
    [System.Serializable]
    public class MTicketInfo : MTicketCreateData {

        ///<summary>
        ///Property <code>code</code> provides the unique code associated with this item.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "code")]
        public string Code;

        ///<summary>
        ///Class <code>MTicketInfo</code> provides details on a <code>Ticket</code> resource.
        ///</summary>
        public MTicketInfo() {
            InitializeSpecificFields();
        }

        ///<summary>
        ///Class <code>MTicketInfo</code> provides details on a <code>Ticket</code> resource.
        ///</summary>
        public MTicketInfo(MTicketInfo toCopy) : base(toCopy) {
            // Code is a string assigned by the server. The base reset does not clear it.
            Code = toCopy.Code;
        }

        public override void Initialize() {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields() {
        }
    }
}
