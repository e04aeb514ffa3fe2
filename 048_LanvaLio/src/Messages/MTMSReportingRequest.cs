using System;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// TMS reporting request
    /// </summary>
    [Serializable]
    public class MTMSReportingRequest : IMessage
    {
        /// <summary>
        /// Is the report is generated for the TMS test environment
        /// </summary>
        [JsonProperty(PropertyName = "forTest")]
        public bool ForTest { get; set; }

        public MTMSReportingRequest()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor: ForTest is copied as it is, so a copy of a non-test request stays
        /// non-test.
        /// </summary>
        public MTMSReportingRequest(MTMSReportingRequest toCopy)
        {
            ForTest = toCopy.ForTest;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// ForTest defaults to true, so a report targets the test environment unless set to false.
        /// </summary>
        private void InitializeSpecificFields()
        {
            ForTest = true;
        }

    }
}
