using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF TASK FILL FIELDS
    /// </summary>
    [Serializable]
    public class MWFTaskFillFields : MWFTask
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFTaskFillFields() : base()
        {
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFTaskFillFields(MWFTaskFillFields toCopy)
            : base(toCopy)
        {
            // The form is cloned through its runtime type, so MWFForm needs a constructor taking
            // its own type.
            WorkflowForm = toCopy.WorkflowForm != null ? (MWFForm)Activator.CreateInstance(toCopy.WorkflowForm.GetType(), toCopy.WorkflowForm) : null;
        }

        /// <summary>
        /// Workflow form
        /// </summary>
        [JsonProperty(PropertyName = "workflowForm")]
        public MWFForm WorkflowForm { get; set; }

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public override void Initialize()
        {
            // The MWFTask defaults run first.
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
