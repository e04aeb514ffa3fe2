/*
 * Carries an identifier and a transfer identifier for JSON; the copy constructor recreates each
 * through its runtime type, keeping nulls as null, and Initialize reruns the empty per-class
 * setup.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MLTARestoreData : IMessage
    {
        public MLTARestoreData()
        {
            this.InitializeSpecificFields();
        }

        public MLTARestoreData(MLTARestoreData toCopy)
        {
            this.LtaId = toCopy.LtaId != null ? (MLTAID)Activator.CreateInstance(toCopy.LtaId.GetType(), toCopy.LtaId) : null;
            this.TransferId = toCopy.TransferId != null ? (MLTATransferID)Activator.CreateInstance(toCopy.TransferId.GetType(), toCopy.TransferId) : null;
        }

        [JsonProperty(PropertyName = "ltaId")]
        public MLTAID LtaId { get; set; }

        /// <summary>
        /// The JSON name is "transferId", while the request and search messages use "transfer" for
        /// the same type.
        /// </summary>
        [JsonProperty(PropertyName = "transferId")]
        public MLTATransferID TransferId { get; set; }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
