/*
 * Holds an index group: a code plus a list of MLTAIndexField entries, each serialized under its
 * camel-case name. Copying rebuilds the code via its runtime type and creates a new list that
 * still points at the same field objects.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MLTAIndexGroup : IMessage
    {
        public MLTAIndexGroup()
        {
            this.InitializeSpecificFields();
        }

        public MLTAIndexGroup(MLTAIndexGroup toCopy)
        {
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            // Editing a field object affects both groups; adding or removing entries does not.
            this.Fields = new System.Collections.Generic.List<MLTAIndexField>(toCopy.Fields);
        }

        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        [JsonProperty(PropertyName = "fields")]
        public System.Collections.Generic.IList<MLTAIndexField> Fields { get; set; } = new System.Collections.Generic.List<MLTAIndexField>();

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
