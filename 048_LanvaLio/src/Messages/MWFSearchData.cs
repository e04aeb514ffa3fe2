using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF SEARCH DATA
    /// </summary>
    [Serializable]
    public class MWFSearchData : MWFSearchBaseData
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFSearchData() : base()
        {
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFSearchData(MWFSearchData toCopy)
            : base(toCopy)
        {
            // The workflow code is cloned through its runtime type, so a derived MCode keeps its
            // concrete type in the copy.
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
            // The base call restores the HideLogicallyDeletedObjects default before this class
            // adds anything.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
