using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserGroupInfo
    /// </summary>
    [Serializable()]
    public class MUserGroupInfo : MUserGroupBaseInfo
    {
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserGroupInfo" />.
        /// </summary>
        public MUserGroupInfo()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserGroupInfo" />.
        /// </summary>
        public MUserGroupInfo(MUserGroupInfo toCopy)
            : base(toCopy)
        {
            // Data is declared as MUserGroupUpdateData but may hold MUserGroupCreateData. Cloning
            // by runtime type keeps the subclass and its Code.
            this.Data = toCopy.Data != null ? (MUserGroupUpdateData)Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data) : null;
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
        /// The data property
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public MUserGroupUpdateData Data;

        #endregion
    }
}
