using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserGroupUpdateData
    /// </summary>
    [Serializable()]
    public class MUserGroupUpdateData : MUserGroupBaseData
    {
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserGroupUpdateData" />.
        /// </summary>
        public MUserGroupUpdateData()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserGroupUpdateData" />.
        /// </summary>
        public MUserGroupUpdateData(MUserGroupUpdateData toCopy)
            : base(toCopy)
        {
            // This is a shallow copy, so the two messages have separate lists but share the
            // MSecurityRule items. A null source list throws ArgumentNullException.
            this.SecurityRules = new List<MSecurityRule>(toCopy.SecurityRules);
        }

        /// <summary>
        /// Initialize any internal field, also calling the parents Initialize method
        /// </summary>
        public override void Initialize()
        {
            // Initialize base class fields
            base.Initialize();
            // Initialize fields
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
        #region Properties
       /// <summary>
        /// The securityRules property
        /// </summary>
        [JsonProperty(PropertyName = "securityRules")]
        public IList<MSecurityRule> SecurityRules = new List<MSecurityRule>();

        #endregion
    }
}
