namespace TorroVan.Messages {
    ///<summary>
    ///Class <code>MTMSReportingRequest</code> defines a request to send a report to the TMS.
    ///
    ///<seealso cref="TorroVan.API.IMetaschemaAPI.ReportToTMS()"/>    
    ///</summary>
    [System.Serializable]
    public class MTMSReportingRequest : TorroVan.LowLevel.IMessage {

        ///<summary>
        ///Property <code>ForTest</code> indicates if the request concerns the test TMS or the production TMS.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "forTest")]
        public bool ForTest;

        ///<summary>
        ///Class <code>MTMSReportingRequest</code> defines a request to send a report to the TMS.
        ///
        ///<seealso cref="TorroVan.API.IMetaschemaAPI.ReportToTMS()"/>    
        ///</summary>
        public MTMSReportingRequest() {
            // A new request targets the test TMS by default. ForTest must be set to false to
            // report to production.
            InitializeSpecificFields();
        }

        ///<summary>
        ///Class <code>MTMSReportingRequest</code> defines a request to send a report to the TMS.
        ///
        ///<seealso cref="TorroVan.API.IMetaschemaAPI.ReportToTMS()"/>    
        ///</summary>
        public MTMSReportingRequest(MTMSReportingRequest toCopy) {
            ForTest = toCopy.ForTest;
        }

        public virtual void Initialize() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// A reset also points the request back to the test TMS.
        /// </summary>
        private void InitializeSpecificFields() {
            ForTest = true;
        }
    }
}
