using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserGroupCreateData
    /// </summary>
    [Serializable()]
    public class MUserGroupCreateData : MUserGroupUpdateData
    {
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserGroupCreateData" />.
        /// </summary>
        public MUserGroupCreateData()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserGroupCreateData" />.
        /// </summary>
        public MUserGroupCreateData(MUserGroupCreateData toCopy)
            : base(toCopy)
        {
            // Only Code is added on top of the update data. It is cloned by its runtime type, and
            // null stays null.
            this.Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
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
        /// The code property
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code;

        #endregion
    }
}
