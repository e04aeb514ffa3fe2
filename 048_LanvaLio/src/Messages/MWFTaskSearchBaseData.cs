using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF TASK SEARCH BASE DATA
    /// </summary>
    [Serializable]
    public class MWFTaskSearchBaseData : MWFSearchBaseData
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFTaskSearchBaseData() : base()
        {
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFTaskSearchBaseData(MWFTaskSearchBaseData toCopy)
            : base(toCopy)
        {
            // The user code is cloned, and null means no user filter.
            User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
        }

        /// <summary>
        /// User to consider
        /// </summary>
        [JsonProperty(PropertyName = "user")]
        public MCode User { get; set; }

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public override void Initialize()
        {
            // The base call applies HideLogicallyDeletedObjects = false from MWFSearchBaseData.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
