/*
 * Pairs a code object with a string value for JSON; the copy constructor recreates the code
 * through its runtime type so a subclass survives, and shares the immutable string.
 */
using System;
using LanvaLio;
using LanvaLio.Messages;
using Newtonsoft.Json;
using System.Net.Http;

namespace LanvaLio.Messages
{
    [System.Serializable]
    public class MLTAIndexField : IMessage
    {
        public MLTAIndexField()
        {
            this.InitializeSpecificFields();
        }

        public MLTAIndexField(MLTAIndexField toCopy)
        {
            // A null Code stays null in the copy.
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            this.Value = toCopy.Value;
        }

        [JsonProperty(PropertyName = "code")]
        public MCode Code { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
