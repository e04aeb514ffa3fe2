/*
 * Carries one occurrence of an event: the event's code and an index card of form data, both cloned
 * by the copy constructor so the copy shares neither.
 */
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MFSMEventInstance : IMessage
    {
        public MFSMEventInstance()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFSMEventInstance(MFSMEventInstance toCopy)
        {
            // Each member is rebuilt from its runtime type's one-argument constructor, which keeps
            // subclasses; null members stay null.
            EventCode = toCopy.EventCode == null ? null : (MCode)Activator.CreateInstance(toCopy.EventCode.GetType(), toCopy.EventCode);
            FormData = toCopy.FormData == null ? null : (MIndexCard)Activator.CreateInstance(toCopy.FormData.GetType(), toCopy.FormData);
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "eventCode")]
        public MCode EventCode { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "formData")]
        public MIndexCard FormData { get; set; }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
