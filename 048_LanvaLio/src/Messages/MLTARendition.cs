/*
 * Holds a rendition: a sequence identifier, a date, a type string, an optional page count and page
 * number, and binary information. The copy constructor recreates the sequence and binary objects
 * through their runtime types, keeping nulls as null, and copies the value fields directly.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MLTARendition : IMessage
    {
        public MLTARendition()
        {
            this.InitializeSpecificFields();
        }

        public MLTARendition(MLTARendition toCopy)
        {
            this.Seq = toCopy.Seq != null ? (MLTASEQ)Activator.CreateInstance(toCopy.Seq.GetType(), toCopy.Seq) : null;
            this.Date = toCopy.Date;
            this.Type = toCopy.Type;
            this.PageCount = toCopy.PageCount;
            this.PageNumber = toCopy.PageNumber;
            this.BinaryInfo = toCopy.BinaryInfo != null ? (MLTABinaryContent)Activator.CreateInstance(toCopy.BinaryInfo.GetType(), toCopy.BinaryInfo) : null;
        }

        [JsonProperty(PropertyName = "seq")]
        public MLTASEQ Seq { get; set; }

        /// <summary>
        /// Unlike the page fields this is not nullable, so JSON without "date" leaves
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "date")]
        public System.DateTime Date { get; set; }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        /// <summary>
        /// Nullable, so a missing page count stays null rather than 0; PageNumber below behaves the
        /// same way.
        /// </summary>
        [JsonProperty(PropertyName = "pageCount")]
        public int? PageCount { get; set; }

        [JsonProperty(PropertyName = "pageNumber")]
        public int? PageNumber { get; set; }

        [JsonProperty(PropertyName = "binaryInfo")]
        public MLTABinaryContent BinaryInfo { get; set; }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
