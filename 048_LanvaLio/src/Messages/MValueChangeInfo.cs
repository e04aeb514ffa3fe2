/*
 * Pairs an old and a new string value for JSON exchange. The copy constructor copies both string
 * references, and Initialize sets nothing, so it leaves both values in place.
 */
namespace LanvaLio.Messages
{
    using System;

    using Newtonsoft.Json;

    [Serializable]
    public class MValueChangeInfo : IMessage
    {
        public MValueChangeInfo()
        {
            InitializeSpecificFields();
        }

        public MValueChangeInfo(MValueChangeInfo toCopy)
        {
            OldValue = toCopy.OldValue;
            NewValue = toCopy.NewValue;
        }

        [JsonProperty(PropertyName = "oldValue")]
        public string OldValue { get; set; }

        [JsonProperty(PropertyName = "newValue")]
        public string NewValue { get; set; }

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
