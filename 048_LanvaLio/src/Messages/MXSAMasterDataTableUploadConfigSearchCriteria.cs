/*
 * Search criteria for upload configurations, adding a code filter string and an MCode named
 * MdTable to MSearchCriteria. Unlike the other search criteria here, it defines no sort column
 * constants.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSAMasterDataTableUploadConfigSearchCriteria
    /// </summary>
    [Serializable]
    public class MXSAMasterDataTableUploadConfigSearchCriteria : MSearchCriteria
    {
        #region members

        /// <summary>
        /// codeContaining
        /// </summary>
        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining { get; set; }
        /// <summary>
        /// mdTable
        /// </summary>
        [JsonProperty(PropertyName = "mdTable")]
        public MCode MdTable { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MXSAMasterDataTableUploadConfigSearchCriteria() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSAMasterDataTableUploadConfigSearchCriteria(MXSAMasterDataTableUploadConfigSearchCriteria toCopy) : base(toCopy)
        {
            // The code filter is a string, so it is assigned directly.
            this.CodeContaining = toCopy.CodeContaining;
            // MdTable is cloned through its runtime type's constructor that takes the source
            // value, so criteria and copy do not share one MCode object; null stays null.
            this.MdTable = toCopy.MdTable != null ? (MCode)Activator.CreateInstance(toCopy.MdTable.GetType(), toCopy.MdTable) : null;
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
