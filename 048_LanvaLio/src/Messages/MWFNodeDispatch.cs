using Newtonsoft.Json;
using System;
using System.Collections.Generic;


namespace LanvaLio.Messages
{
    /// <summary>
    /// Node that dispatches objects through links and can start WorkflowCode for each batch.
    /// </summary>
    [Serializable]
    public class MWFNodeDispatch : MWFNodeUI
    {
        public MWFNodeDispatch() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The filter list is new, but its MCode items are shared with the source. A null filter on
        /// the source throws here.
        /// </summary>
        public MWFNodeDispatch(MWFNodeDispatch toCopy) : base(toCopy)
        {
            LinkCategory = toCopy.LinkCategory == null ? null : (MCode)Activator.CreateInstance(toCopy.LinkCategory.GetType(), toCopy.LinkCategory);
            // Per the property comment, the value is "IN" or "OUT" as text; nothing here checks
            // it.
            LinkDirection = toCopy.LinkDirection;
            WorkflowCode = toCopy.WorkflowCode == null ? null : (MCode)Activator.CreateInstance(toCopy.WorkflowCode.GetType(), toCopy.WorkflowCode);
            UserGroupFilter = new List<MCode>(toCopy.UserGroupFilter);
        }

        /// <summary>
        /// Link category to use
        /// </summary>
        [JsonProperty(PropertyName = "linkCategory")]
        public MCode LinkCategory { get; set; }
        /// <summary>
        /// Link direction is 'IN' or 'OUT'
        /// </summary>
        [JsonProperty(PropertyName = "linkDirection")]
        public string LinkDirection { get; set; }
        /// <summary>
        /// This defines the workflow that will be started for each batch
        /// </summary>
        [JsonProperty(PropertyName = "workflowCode")]
        public MCode WorkflowCode { get; set; }
        /// <summary>
        /// User group filter for selecting which user group to send the object to
        /// </summary>
        [JsonProperty(PropertyName = "userGroupFilter")]
        public IList<MCode> UserGroupFilter { get; set; } = new List<MCode>();

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
