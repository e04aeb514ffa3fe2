using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    /// <summary>
    /// Generated class corresponding to the message type MActionUpdateSecurity.
    /// </summary>
    [Serializable]
    public class MActionUpdateSecurity
        : MAction
    {
        /// <summary>
        /// Selects the target object by an expression; this class does not check it.
        /// </summary>
        [JsonProperty(PropertyName = "objectCodeExpression")] public string ObjectCodeExpression; // string
        /// <summary>
        /// Nests a full MActionSecuritySettings, and that class carries its own default of AclType
        /// "E".
        /// </summary>
        [JsonProperty(PropertyName = "securitySettings")] public MActionSecuritySettings SecuritySettings; // MActionSecuritySettings

        /// <summary>
        /// Default constructor: initialize the message with default values.
        /// </summary>
        public MActionUpdateSecurity()
            : base()
        {
            // No defaults are set, so SecuritySettings starts as null.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copying: perform deep copy of toCopy into the new message.
        /// </summary>
        /// <param name="toCopy">The message to copy</param>
        public MActionUpdateSecurity(MActionUpdateSecurity toCopy)
            : base(toCopy)
        {
            ObjectCodeExpression = toCopy.ObjectCodeExpression;
            // Copied through Activator.CreateInstance, so the nested settings and their subclass
            // are rebuilt from the runtime type.
            SecuritySettings = toCopy.SecuritySettings != null ? (MActionSecuritySettings)Activator.CreateInstance(toCopy.SecuritySettings.GetType(), new object[] { toCopy.SecuritySettings }) : null;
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
