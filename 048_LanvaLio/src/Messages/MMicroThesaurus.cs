/*
 * Holds a micro-thesaurus entry: a code, a state value and lists of localized labels and
 * descriptions. The copy constructor recreates the code through its runtime type, copies the enum
 * state by value and builds new lists over the same label and description objects.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MMicroThesaurus : IMessage
    {
        public MMicroThesaurus()
        {
            this.InitializeSpecificFields();
        }

        public MMicroThesaurus(MMicroThesaurus toCopy)
        {
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            this.State = toCopy.State;
            // The copied lists share elements with toCopy, so editing a label object shows in
            // both.
            this.Labels = new System.Collections.Generic.List<MLocalizedLabel>(toCopy.Labels);
            this.Descriptions = new System.Collections.Generic.List<MLocalizedDescription>(toCopy.Descriptions);
        }

        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary>
        /// Not nullable, so JSON that omits "state" leaves the enum's zero value.
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public EMicroThesaurusState State { get; set; }

        [JsonProperty(PropertyName = "labels")]
        public System.Collections.Generic.IList<MLocalizedLabel> Labels { get; set; } = new System.Collections.Generic.List<MLocalizedLabel>();

        [JsonProperty(PropertyName = "descriptions")]
        public System.Collections.Generic.IList<MLocalizedDescription> Descriptions { get; set; } = new System.Collections.Generic.List<MLocalizedDescription>();

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
