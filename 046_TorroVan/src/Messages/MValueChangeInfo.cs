/*
 * Pairs an old and a new string value for one change. Both start as null, and the copy constructor
 * assigns the two strings, which cannot change, so the copy stays independent.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    [Serializable]
    public class MValueChangeInfo : IMessage
    {
        public MValueChangeInfo()
        {
            InitializeSpecificFields();
        }

        public MValueChangeInfo (MValueChangeInfo toCopy)
        {
            OldValue = toCopy.OldValue;
            NewValue = toCopy.NewValue;
        }

        [JsonProperty(PropertyName="oldValue")]
        public string OldValue;

        [JsonProperty(PropertyName="newValue")]
        public string NewValue;

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
