/*
 * Adds nothing to MXSAConfigurationData, so an instance carries only the inherited labels and
 * descriptions and writes "MXSAConfigurationUpdateData" as its sdstype.
 * MXSAConfigurationCreateData derives from the base directly, not from this class.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSAConfigurationUpdateData
    /// </summary>
    [Serializable]
    public class MXSAConfigurationUpdateData : MXSAConfigurationData
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MXSAConfigurationUpdateData() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSAConfigurationUpdateData(MXSAConfigurationUpdateData toCopy) : base(toCopy)
        {
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public override void Initialize()
        {
            // Only the base setup does anything, and it leaves the lists untouched.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
