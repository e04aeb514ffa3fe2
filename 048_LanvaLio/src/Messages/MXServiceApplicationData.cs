/*
 * Abstract base for service application messages, holding localized labels and descriptions.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    [Serializable()]
    [JsonConverter(typeof(JsonSubtypes), "sdstype")]
    public abstract class MXServiceApplicationData : IMessage
    {
        public MXServiceApplicationData()
        {
            InitializeSpecificFields();
        }
        public MXServiceApplicationData(MXServiceApplicationData toCopy)
        {
            // These are new lists, so adding to or removing from the copy leaves the source's
            // lists untouched, but the label and description objects are shared. A null list in
            // the source makes the List<T> constructor throw ArgumentNullException.
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
        }
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();
        [JsonProperty(PropertyName = "sdstype")]
        public string SdsType => GetType().Name;
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
        }
    }
}
