/*
 * Extends the UI workflow node with what a batch verification step needs: a service application
 * code, extraction result options, a web verification address and a batch code. It adds no
 * defaults, so these start null while the MWFNodeUI defaults still apply. The copy constructor
 * clones the three object members through their runtime types and copies the address string.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MWFNodeVerifyBatch : MWFNodeUI
    {
        [JsonProperty("xServiceApplication")]
        public MCode XServiceApplication { get; set; }

        [JsonProperty("resultOptions")]
        public MWFBatchExtractionResultOptions ResultOptions { get; set; }

        [JsonProperty("webVerifyURL")]
        public string WebVerifyURL { get; set; }

        [JsonProperty("batchId")]
        public MCode BatchId { get; set; }

        public MWFNodeVerifyBatch() {
            InitializeSpecificFields();
        }


        public MWFNodeVerifyBatch(MWFNodeVerifyBatch toCopy)
            : base(toCopy)
        {
            this.XServiceApplication = toCopy.XServiceApplication != null ? (MCode)Activator.CreateInstance(toCopy.XServiceApplication.GetType(), new object[] { toCopy.XServiceApplication }) : null;
            this.ResultOptions = toCopy.ResultOptions != null ? (MWFBatchExtractionResultOptions)Activator.CreateInstance(toCopy.ResultOptions.GetType(), new object[] { toCopy.ResultOptions }) : null;
            this.WebVerifyURL = toCopy.WebVerifyURL;
            // BatchId is cloned like XServiceApplication, and a null value stays null.
            this.BatchId = toCopy.BatchId != null ? (MCode)Activator.CreateInstance(toCopy.BatchId.GetType(), new object[] { toCopy.BatchId }) : null;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

    }	// end of MWFNodeVerifyBatch	
}
