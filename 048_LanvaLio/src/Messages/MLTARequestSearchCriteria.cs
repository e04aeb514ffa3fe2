/*
 * Holds search criteria for requests on top of MSearchCriteria, filtering by object code,
 * identifier, transfer identifier, request type and optional ranges of creation and start dates.
 * Each filter is a reference or a nullable value, so an unset criterion stays null. The copy
 * constructor lets the base copy its own fields and then recreates nested objects through their
 * runtime types; a nested class offers a constant sort column value.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MLTARequestSearchCriteria : MSearchCriteria
    {
        public MLTARequestSearchCriteria()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// base(toCopy) copies the fields MSearchCriteria declares before this body runs.
        /// </summary>
        public MLTARequestSearchCriteria(MLTARequestSearchCriteria toCopy) : base(toCopy)
        {
            this.Object = toCopy.Object != null ? (MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
            this.LtaId = toCopy.LtaId != null ? (MLTAID)Activator.CreateInstance(toCopy.LtaId.GetType(), toCopy.LtaId) : null;
            this.Transfer = toCopy.Transfer != null ? (MLTATransferID)Activator.CreateInstance(toCopy.Transfer.GetType(), toCopy.Transfer) : null;
            this.Type = toCopy.Type;
            this.MinCreationDate = toCopy.MinCreationDate;
            this.MaxCreationDate = toCopy.MaxCreationDate;
            this.MinStartDate = toCopy.MinStartDate;
            this.MaxStartDate = toCopy.MaxStartDate;
        }

        [JsonProperty(PropertyName = "object")]
        public MCode Object { get; set; }

        [JsonProperty(PropertyName = "ltaId")]
        public MLTAID LtaId { get; set; }

        [JsonProperty(PropertyName = "transfer")]
        public MLTATransferID Transfer { get; set; }

        [JsonProperty(PropertyName = "type")]
        public ELTARequestType? Type { get; set; }

        [JsonProperty(PropertyName = "minCreationDate")]
        public System.DateTime? MinCreationDate { get; set; }

        [JsonProperty(PropertyName = "maxCreationDate")]
        public System.DateTime? MaxCreationDate { get; set; }

        [JsonProperty(PropertyName = "minStartDate")]
        public System.DateTime? MinStartDate { get; set; }

        [JsonProperty(PropertyName = "maxStartDate")]
        public System.DateTime? MaxStartDate { get; set; }

        /// <summary>
        /// Calls MSearchCriteria.Initialize first, then this class's empty setup.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        /// <summary>
        /// The value is a compile-time constant, so callers embed it when compiled; changing it
        /// needs those callers rebuilt.
        /// </summary>
        public static class SortingSortColumn
        {
            public const string CreationDate = "CRDATE";
        }
    }
}
