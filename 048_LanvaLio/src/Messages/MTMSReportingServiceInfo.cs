using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// TMS reporting service informations
    /// </summary>
    [Serializable]
    public class MTMSReportingServiceInfo : IMessage
    {
        /// <summary>
        /// Queue size
        /// </summary>
        [JsonProperty(PropertyName = "queueSize")]
        public long QueueSize { get; set; }

        /// <summary>
        /// Date of the last update
        /// </summary>
        [JsonProperty(PropertyName = "lastSuccess")]
        public DateTime? LastSuccess { get; set; }

        /// <summary>
        /// Date of the last report gathering
        /// </summary>
        [JsonProperty(PropertyName = "lastStorageReport")]
        public DateTime LastStorageReport { get; set; }

        public MTMSReportingServiceInfo()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor: all three values are copied by value; a null LastSuccess stays null.
        /// </summary>
        public MTMSReportingServiceInfo(MTMSReportingServiceInfo toCopy)
        {
            QueueSize = toCopy.QueueSize;

            LastSuccess = toCopy.LastSuccess;

            LastStorageReport = toCopy.LastStorageReport;
        }

        /// <summary>
        /// Has nothing to reset; QueueSize and the dates keep their values.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
