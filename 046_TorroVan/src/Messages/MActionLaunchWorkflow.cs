using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    /// <summary>
    /// Generated class corresponding to the message type MActionLaunchWorkflow.
    /// </summary>
    [Serializable]
    public class MActionLaunchWorkflow
        : MAction
    {
        /// <summary>
        /// Activator.CreateInstance below rebuilds this value from its runtime type, so a subclass
        /// of MCode stays a subclass in the copy.
        /// </summary>
        [JsonProperty(PropertyName = "workflow")] public MCode Workflow; // MCode
        [JsonProperty(PropertyName = "objectExpression")] public string ObjectExpression; // string
        /// <summary>
        /// Defaults to true; a fresh message differs from a JSON object that omits this key only if
        /// the deserializer skips the constructor.
        /// </summary>
        [JsonProperty(PropertyName = "synchronizeWorkflow")] public bool SynchronizeWorkflow; // bool
        [JsonProperty(PropertyName = "resultVariableName")] public string ResultVariableName; // string
        [JsonProperty(PropertyName = "userExpression")] public string UserExpression; // string

        /// <summary>
        /// Default constructor: initialize the message with default values.
        /// </summary>
        public MActionLaunchWorkflow()
            : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copying: perform deep copy of toCopy into the new message.
        /// </summary>
        /// <param name="toCopy">The message to copy</param>
        public MActionLaunchWorkflow(MActionLaunchWorkflow toCopy)
            : base(toCopy)
        {
            // The runtime type must have a public constructor that accepts this value; otherwise
            // CreateInstance throws MissingMethodException. A null source stays null.
            Workflow = toCopy.Workflow != null ? (MCode)Activator.CreateInstance(toCopy.Workflow.GetType(), new object[] { toCopy.Workflow }) : null;
            ObjectExpression = toCopy.ObjectExpression;
            SynchronizeWorkflow = toCopy.SynchronizeWorkflow;
            ResultVariableName = toCopy.ResultVariableName;
            UserExpression = toCopy.UserExpression;
        }

        /// <summary>
        /// Fields initializer: set all fields (or prop) to their default values. (API v2)
        /// </summary>
        public override void Initialize()
        {
            // The base defaults are applied first, then this class's own, so a field set in both
            // ends up with this class's value.
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Specific fields initializer: set the fields to their default values. (API v2)
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Workflows launched from this action run synchronously unless the caller sets false.
            SynchronizeWorkflow = true;
        }
    }
}
