using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    /// <summary>
    /// Generated class corresponding to the message type MActionUpdateWorkflowForm.
    /// </summary>
    [Serializable]
    public class MActionUpdateWorkflowForm
        : MAction
    {
        /// <summary>
        /// Null until it is set; it is copied by its runtime type.
        /// </summary>
        [JsonProperty(PropertyName = "workflowFormExpression")] public MWFForm WorkflowFormExpression; // MWFForm

        /// <summary>
        /// Default constructor: initialize the message with default values.
        /// </summary>
        public MActionUpdateWorkflowForm()
            : base()
        {
            // This class has no specific defaults.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copying: perform deep copy of toCopy into the new message.
        /// </summary>
        /// <param name="toCopy">The message to copy</param>
        public MActionUpdateWorkflowForm(MActionUpdateWorkflowForm toCopy)
            : base(toCopy)
        {
            // The runtime type of the form must have a constructor that accepts this value, or
            // CreateInstance throws MissingMethodException.
            WorkflowFormExpression = toCopy.WorkflowFormExpression != null ? (MWFForm)Activator.CreateInstance(toCopy.WorkflowFormExpression.GetType(), new object[] { toCopy.WorkflowFormExpression }) : null;
        }

        /// <summary>
        /// Fields initializer: set all fields (or prop) to their default values. (API v2)
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Specific fields initializer: set the fields to their default values. (API v2)
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
