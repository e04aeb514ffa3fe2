using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF TASK SEARCH DATA
    /// </summary>
    [Serializable]
    public class MWFTaskSearchData : MWFTaskSearchBaseData
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFTaskSearchData() : base()
        {
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFTaskSearchData(MWFTaskSearchData toCopy)
            : base(toCopy)
        {
            // The workflow code is cloned, while the user and paging come from the base copy.
            Workflow = toCopy.Workflow != null ? (MCode)Activator.CreateInstance(toCopy.Workflow.GetType(), toCopy.Workflow) : null;
        }

        /// <summary>
        /// Workflow
        /// </summary>
        [JsonProperty(PropertyName = "workflow")]
        public MCode Workflow { get; set; }

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public override void Initialize()
        {
            // This goes up through MWFTaskSearchBaseData to MWFSearchBaseData, which sets
            // HideLogicallyDeletedObjects to false.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
