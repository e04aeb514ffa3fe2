/*
 * Describes a transfer: its identifier, the root identifier and a date. The copy constructor
 * recreates both identifier objects through their runtime types, leaving nulls as null, and copies
 * the date by value.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MLTATransferInfo : IMessage
    {
        public MLTATransferInfo()
        {
            this.InitializeSpecificFields();
        }

        public MLTATransferInfo(MLTATransferInfo toCopy)
        {
            this.Id = toCopy.Id != null ? (MLTATransferID)Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null;
            this.RootId = toCopy.RootId != null ? (MLTAID)Activator.CreateInstance(toCopy.RootId.GetType(), toCopy.RootId) : null;
            this.Date = toCopy.Date;
        }


        [JsonProperty(PropertyName = "id")]
        public MLTATransferID Id { get; set; }

        [JsonProperty(PropertyName = "rootId")]
        public MLTAID RootId { get; set; }

        /// <summary>
        /// Not nullable, so JSON lacking "date" leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "date")]
        public System.DateTime Date { get; set; }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
