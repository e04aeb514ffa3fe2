using System;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    /// <summary>
    /// Generated class corresponding to the message type MActionSecuritySettings.
    /// </summary>
    [Serializable]
    public class MActionSecuritySettings
        : MAction
    {
        /// <summary>
        /// Holds "F" or "E"; it selects whether AclFixed or AclExpression applies.
        /// </summary>
        [JsonProperty(PropertyName = "aclType")] public string AclType; // string
        [JsonProperty(PropertyName = "aclFixed")] public MCode AclFixed; // MCode
        [JsonProperty(PropertyName = "aclExpression")] public string AclExpression; // string
        [JsonProperty(PropertyName = "aclRecursive")] public bool AclRecursive; // bool
        /// <summary>
        /// Starts empty rather than null, so the copy constructor can copy it without a null check.
        /// </summary>
        [JsonProperty(PropertyName = "aclRoles")] public IList<MActionACLRole> AclRoles = new List<MActionACLRole>(); // IList<MActionACLRole>

        // Allowed choices for prop AclType.
        public static readonly string ACLTYPE_FIXED = "F";
        /// <summary>
        /// The default is this value, "E", so a new message reads its ACL from AclExpression.
        /// </summary>
        public static readonly string ACLTYPE_EXPRESSION = "E";
        // Array of all allowed choices for prop AclType.
        public static readonly string[] ALL_ACLTYPE = new string[] {
            ACLTYPE_FIXED,
            ACLTYPE_EXPRESSION
        };

        /// <summary>
        /// Default constructor: initialize the message with default values.
        /// </summary>
        public MActionSecuritySettings()
            : base()
        {
            // Sets AclType to the expression mode for new instances.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copying: perform deep copy of toCopy into the new message.
        /// </summary>
        /// <param name="toCopy">The message to copy</param>
        public MActionSecuritySettings(MActionSecuritySettings toCopy)
            : base(toCopy)
        {
            AclType = toCopy.AclType;
            // A null AclFixed stays null; otherwise it is rebuilt from its runtime type.
            AclFixed = toCopy.AclFixed != null ? (MCode)Activator.CreateInstance(toCopy.AclFixed.GetType(), new object[] { toCopy.AclFixed }) : null;
            // Builds a separate list, so adding or removing roles on the copy leaves the source
            // list unchanged.
            AclRoles = new List<MActionACLRole>(toCopy.AclRoles);
            AclExpression = toCopy.AclExpression;
            AclRecursive = toCopy.AclRecursive;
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
            // A new message starts with the expression mode, not a fixed ACL.
            AclType = ACLTYPE_EXPRESSION;
        }
    }
}
