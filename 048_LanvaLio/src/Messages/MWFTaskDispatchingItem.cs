using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF TASK DISPATCHING ITEM
    /// </summary>
    [Serializable]
    public class MWFTaskDispatchingItem : IMessage
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFTaskDispatchingItem() : base()
        {
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFTaskDispatchingItem(MWFTaskDispatchingItem toCopy)
        {
            // The object and user codes are cloned separately, so an item can carry one without
            // the other.
            ObjectCode = toCopy.ObjectCode != null ? (MCode)Activator.CreateInstance(toCopy.ObjectCode.GetType(), toCopy.ObjectCode) : null;
            UserCode = toCopy.UserCode != null ? (MCode)Activator.CreateInstance(toCopy.UserCode.GetType(), toCopy.UserCode) : null;
        }

        /// <summary>
        /// Object to be dispatch
        /// </summary>
        [JsonProperty(PropertyName = "objectCode")]
        public MCode ObjectCode { get; set; }

        /// <summary>
        /// User dispatch destination
        /// </summary>
        [JsonProperty(PropertyName = "userCode")]
        public MCode UserCode { get; set; }

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public virtual void Initialize()
        {
            // There are no defaults to set, so both codes keep whatever was set or deserialized.
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
