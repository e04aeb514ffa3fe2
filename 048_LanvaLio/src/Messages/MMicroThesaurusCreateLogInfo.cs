/*
 * Records a created micro-thesaurus: a code, labels, descriptions and a state. Unlike
 * MMicroThesaurus the code here is a plain string, so the copy constructor assigns it directly;
 * the two lists are new but share their elements.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MMicroThesaurusCreateLogInfo : IMessage
    {
        public MMicroThesaurusCreateLogInfo()
        {
            this.InitializeSpecificFields();
        }

        public MMicroThesaurusCreateLogInfo(MMicroThesaurusCreateLogInfo toCopy)
        {
            // A plain string, so no Activator call or null check is needed.
            this.Code = toCopy.Code;
            this.Labels = new System.Collections.Generic.List<MLocalizedLabel>(toCopy.Labels);
            this.Descriptions = new System.Collections.Generic.List<MLocalizedDescription>(toCopy.Descriptions);
            this.State = toCopy.State;
        }

        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "labels")]
        public System.Collections.Generic.IList<MLocalizedLabel> Labels { get; set; } = new System.Collections.Generic.List<MLocalizedLabel>();

        [JsonProperty(PropertyName = "descriptions")]
        public System.Collections.Generic.IList<MLocalizedDescription> Descriptions { get; set; } = new System.Collections.Generic.List<MLocalizedDescription>();

        /// <summary>
        /// A non-nullable enum; an absent "state" in JSON leaves its zero value.
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public EMicroThesaurusState State { get; set; }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
