/*
 * Holds a request record with a code, an object code, an identifier, a transfer identifier and an
 * optional request type. It is the base of MLTARequestInfo, which reuses this copy constructor and
 * the virtual Initialize. The copy constructor recreates each non-null nested object through its
 * runtime type and keeps nulls as null.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MLTARequestData : IMessage
    {
        public MLTARequestData()
        {
            this.InitializeSpecificFields();
        }

        public MLTARequestData(MLTARequestData toCopy)
        {
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            this.Object = toCopy.Object != null ? (MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
            this.LtaId = toCopy.LtaId != null ? (MLTAID)Activator.CreateInstance(toCopy.LtaId.GetType(), toCopy.LtaId) : null;
            this.Transfer = toCopy.Transfer != null ? (MLTATransferID)Activator.CreateInstance(toCopy.Transfer.GetType(), toCopy.Transfer) : null;
            // Type is a nullable enum, so assignment copies it by value.
            this.Type = toCopy.Type;
        }

        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        [JsonProperty(PropertyName = "object")]
        public MCode Object { get; set; }

        [JsonProperty(PropertyName = "ltaId")]
        public MLTAID LtaId { get; set; }

        [JsonProperty(PropertyName = "transfer")]
        public MLTATransferID Transfer { get; set; }

        [JsonProperty(PropertyName = "type")]
        public ELTARequestType? Type { get; set; }

        /// <summary>
        /// Virtual so MLTARequestInfo can extend it; that override calls this one first.
        /// </summary>
        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
