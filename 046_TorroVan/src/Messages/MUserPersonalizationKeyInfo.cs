using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserPersonalizationKeyInfo
    /// </summary>
    [Serializable()]
    public class MUserPersonalizationKeyInfo : MUserPersonalizationKeyCreateData
    {
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserPersonalizationKeyInfo" />.
        /// </summary>
        public MUserPersonalizationKeyInfo()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserPersonalizationKeyInfo" />.
        /// </summary>
        public MUserPersonalizationKeyInfo(MUserPersonalizationKeyInfo toCopy)
            : base(toCopy)
        {
            // The base copy already covers the key fields. Only Code is cloned here, and null
            // stays null.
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
