/*
 * Records an update to a micro-thesaurus: a code object, change entries for labels and
 * descriptions, and a change entry for the state. The copy constructor recreates the code and
 * state objects through their runtime types, keeping nulls as null, and builds new lists over the
 * same change-entry objects.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MMicroThesaurusUpdateLogInfo : IMessage
    {
        public MMicroThesaurusUpdateLogInfo()
        {
            this.InitializeSpecificFields();
        }

        public MMicroThesaurusUpdateLogInfo(MMicroThesaurusUpdateLogInfo toCopy)
        {
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            this.Labels = new System.Collections.Generic.List<MLocalizedValueChangeInfo>(toCopy.Labels);
            this.Descriptions = new System.Collections.Generic.List<MLocalizedValueChangeInfo>(toCopy.Descriptions);
            // State here is an MValueChangeInfo object rather than the EMicroThesaurusState enum
            // of the create log, so it is recreated through its runtime type instead of assigned.
            this.State = toCopy.State != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
        }

        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        [JsonProperty(PropertyName = "labels")]
        public System.Collections.Generic.IList<MLocalizedValueChangeInfo> Labels { get; set; } = new System.Collections.Generic.List<MLocalizedValueChangeInfo>();

        [JsonProperty(PropertyName = "descriptions")]
        public System.Collections.Generic.IList<MLocalizedValueChangeInfo> Descriptions { get; set; } = new System.Collections.Generic.List<MLocalizedValueChangeInfo>();

        [JsonProperty(PropertyName = "state")]
        public MValueChangeInfo State { get; set; }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
