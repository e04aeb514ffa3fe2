/*
 * Records a deleted micro-thesaurus, holding only its string code and labels; the copy constructor
 * copies the string and builds a new list over the same label objects.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MMicroThesaurusDeleteLogInfo : IMessage
    {
        public MMicroThesaurusDeleteLogInfo()
        {
            this.InitializeSpecificFields();
        }

        public MMicroThesaurusDeleteLogInfo(MMicroThesaurusDeleteLogInfo toCopy)
        {
            this.Code = toCopy.Code;
            // A null Labels on toCopy makes this throw ArgumentNullException.
            this.Labels = new System.Collections.Generic.List<MLocalizedLabel>(toCopy.Labels);
        }

        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "labels")]
        public System.Collections.Generic.IList<MLocalizedLabel> Labels { get; set; } = new System.Collections.Generic.List<MLocalizedLabel>();

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
