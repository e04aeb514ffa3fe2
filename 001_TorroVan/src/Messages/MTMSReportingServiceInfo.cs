namespace TorroVan.Messages {
    ///<summary>
    ///Class <code>MTMSReportingServiceInfo</code> provides details on the TMS reporting services.
    ///</summary>
    [System.Serializable]
    public class MTMSReportingServiceInfo : TorroVan.LowLevel.IMessage {

        ///<summary>
        ///Property <code>QueueSize</code> provides the server total of property stored in the queues of the TMS reporting service.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "queueSize")]
        public long QueueSize;

        ///<summary>
        ///Property <code>LastSuccess</code> provides the last successful TMS reporting.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lastSuccess")]
        public System.DateTime? LastSuccess;

        ///<summary>
        ///Property <code>LastStorageReport</code> provides the last time a TMS report has been stored on the server.
        ///</summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "lastStorageReport")]
        public System.DateTime LastStorageReport;
        
        ///<summary>
        ///Class <code>MTMSReportingServiceInfo</code> provides details on the TMS reporting services.
        ///</summary>
        public MTMSReportingServiceInfo() {
            // No defaults are set here. LastSuccess can stay null, while LastStorageReport is a
            // DateTime that cannot be null and starts at DateTime.MinValue.
            InitializeSpecificFields();
        }

        ///<summary>
        ///Class <code>MTMSReportingServiceInfo</code> provides details on the TMS reporting services.
        ///</summary>
        public MTMSReportingServiceInfo(MTMSReportingServiceInfo toCopy) {
            // These are all value types or nullable value types, so this is a full copy.
            QueueSize = toCopy.QueueSize;
            LastSuccess = toCopy.LastSuccess;
            LastStorageReport = toCopy.LastStorageReport;
        }

        public virtual void Initialize() {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields() {
        }
    }
}
