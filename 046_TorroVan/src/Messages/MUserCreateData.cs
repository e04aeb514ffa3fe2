using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserCreateData
    /// </summary>
    [Serializable()]
    public class MUserCreateData : MUserUpdateData
    {
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserCreateData" />.
        /// </summary>
        public MUserCreateData()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserCreateData" />.
        /// </summary>
        public MUserCreateData(MUserCreateData toCopy)
            : base(toCopy)
        {
            // The base copy already holds every MUserUpdateData field. Only Code, which exists at
            // creation time alone, is cloned here, and a null Code stays null.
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
