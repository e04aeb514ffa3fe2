/*
 * Abstract base for workflow event log details, registered with the JsonSubtypes converter under
 * the sdstype key. SdsType returns the runtime class name, so each subclass writes its own name
 * under that key when serialized. The copy constructor and the initializer do nothing.
 */
namespace LanvaLio.Messages
{
    using System;

    using Newtonsoft.Json;

    using LanvaLio.Serialization.JsonAttributes;

    [JsonConverter(typeof(JsonSubtypes), "sdstype")]
    [Serializable]
    public abstract class MWFEventLogDetail : IMessage
    {
        public MWFEventLogDetail()
        {
            InitializeSpecificFields();
        }

        public MWFEventLogDetail(MWFEventLogDetail toCopy)
        {
        }

        [JsonProperty(PropertyName = "sdstype")]
        public string SdsType
        {
            // Read-only and computed on each call, so renaming a subclass changes the value
            // written under sdstype.
            get { return this.GetType().Name; }
        }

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
