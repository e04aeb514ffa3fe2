/*
 * Holds a user group: a code and a list of localized labels. The copy constructor recreates the
 * code through its runtime type and builds a new label list that refers to the same
 * MLTALocalizedString objects.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MLTAUserGroup : IMessage
    {
        public MLTAUserGroup()
        {
            this.InitializeSpecificFields();
        }

        public MLTAUserGroup(MLTAUserGroup toCopy)
        {
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            // Throws ArgumentNullException if toCopy.Labels was set to null.
            this.Labels = new System.Collections.Generic.List<MLTALocalizedString>(toCopy.Labels);
        }

        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        [JsonProperty(PropertyName = "labels")]
        public System.Collections.Generic.IList<MLTALocalizedString> Labels { get; set; } = new System.Collections.Generic.List<MLTALocalizedString>();

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
