/*
 * Holds one string key and one string value as a JSON message. The copy constructor copies both
 * strings directly. Initialize sets nothing, so it clears neither field.
 */
namespace LanvaLio.Messages
{
    using System;

    using Newtonsoft.Json;

    [Serializable]
    public class MWFAttribute : IMessage
    {
        public MWFAttribute()
        {
            InitializeSpecificFields();
        }

        public MWFAttribute(MWFAttribute toCopy)
        {
            AttributeKey = toCopy.AttributeKey;
            AttributeValue = toCopy.AttributeValue;
        }

        [JsonProperty(PropertyName = "attributeKey")]
        public string AttributeKey { get; set; }

        [JsonProperty(PropertyName = "attributeValue")]
        public string AttributeValue { get; set; }

        #region Initialize

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {

        }

        #endregion
    }
}
