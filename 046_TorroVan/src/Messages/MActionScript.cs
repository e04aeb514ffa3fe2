using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    /// <summary>
    /// Generated class corresponding to the message type MActionScript.
    /// </summary>
    [Serializable]
    public class MActionScript
        : MAction
    {
        /// <summary>
        /// Holds a file reference as a plain string; this class does not check the path or its
        /// contents.
        /// </summary>
        [JsonProperty(PropertyName = "scriptFile")] public string ScriptFile; // string
        /// <summary>
        /// When set, this names the variable that receives the script result.
        /// </summary>
        [JsonProperty(PropertyName = "resultVariableName")] public string ResultVariableName; // string

        /// <summary>
        /// Default constructor: initialize the message with default values.
        /// </summary>
        public MActionScript()
            : base()
        {
            // This class has no specific defaults, so both strings start as null.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copying: perform deep copy of toCopy into the new message.
        /// </summary>
        /// <param name="toCopy">The message to copy</param>
        public MActionScript(MActionScript toCopy)
            : base(toCopy)
        {
            // Both fields are strings, so assigning them makes an independent copy.
            ScriptFile = toCopy.ScriptFile;
            ResultVariableName = toCopy.ResultVariableName;
        }

        /// <summary>
        /// Fields initializer: set all fields (or prop) to their default values. (API v2)
        /// </summary>
        public override void Initialize()
        {
            // Only the base defaults have effect here, since this class's own initializer sets
            // nothing.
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
