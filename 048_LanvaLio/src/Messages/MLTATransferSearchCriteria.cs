/*
 * Holds search criteria for transfers: optional transfer and root identifiers, an optional date
 * range, and paging and sorting objects, each under its camel-case JSON name. Unlike
 * MLTARequestSearchCriteria it implements IMessage directly and carries paging and sorting itself.
 * Its copy constructor rebuilds every nested object through its runtime type and copies the
 * nullable dates by value.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MLTATransferSearchCriteria : IMessage
    {
        public MLTATransferSearchCriteria()
        {
            this.InitializeSpecificFields();
        }

        public MLTATransferSearchCriteria(MLTATransferSearchCriteria toCopy)
        {
            this.Transfer = toCopy.Transfer != null ? (MLTATransferID)Activator.CreateInstance(toCopy.Transfer.GetType(), toCopy.Transfer) : null;
            this.RootLTAId = toCopy.RootLTAId != null ? (MLTAID)Activator.CreateInstance(toCopy.RootLTAId.GetType(), toCopy.RootLTAId) : null;
            this.MinDate = toCopy.MinDate;
            this.MaxDate = toCopy.MaxDate;
            // Paging and Sorting become new instances built from toCopy's, not shared references.
            this.Paging = toCopy.Paging != null ? (MSearchPaging)Activator.CreateInstance(toCopy.Paging.GetType(), toCopy.Paging) : null;
            this.Sorting = toCopy.Sorting != null ? (MSearchSorting)Activator.CreateInstance(toCopy.Sorting.GetType(), toCopy.Sorting) : null;
        }

        [JsonProperty(PropertyName = "transfer")]
        public MLTATransferID Transfer { get; set; }

        [JsonProperty(PropertyName = "rootLTAId")]
        public MLTAID RootLTAId { get; set; }

        /// <summary>
        /// Both bounds are nullable, so either side of the date range can be left open.
        /// </summary>
        [JsonProperty(PropertyName = "minDate")]
        public System.DateTime? MinDate { get; set; }

        [JsonProperty(PropertyName = "maxDate")]
        public System.DateTime? MaxDate { get; set; }

        [JsonProperty(PropertyName = "paging")]
        public MSearchPaging Paging { get; set; }

        [JsonProperty(PropertyName = "sorting")]
        public MSearchSorting Sorting { get; set; }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
