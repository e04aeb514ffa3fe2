/*
 * Adds no fields to MXSAMasterDataTableData, so an instance holds labels, descriptions and
 * IsInternal, which starts true from the base setup.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSAMasterDataTableUpdateData
    /// </summary>
    [Serializable]
    public class MXSAMasterDataTableUpdateData : MXSAMasterDataTableData
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MXSAMasterDataTableUpdateData() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSAMasterDataTableUpdateData(MXSAMasterDataTableUpdateData toCopy) : base(toCopy)
        {
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public override void Initialize()
        {
            // base.Initialize() sets IsInternal to true again; this class's setup adds nothing.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
