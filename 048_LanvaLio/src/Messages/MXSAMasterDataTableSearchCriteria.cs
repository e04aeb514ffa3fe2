/*
 * Search criteria for master data tables. It adds three string filters named for code, label and
 * description and a nullable IsInternal filter to MSearchCriteria, and it defines four sort column
 * constants. MSearchCriteria's part is always handled first in the constructors and Initialize.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSAMasterDataTableSearchCriteria
    /// </summary>
    [Serializable]
    public class MXSAMasterDataTableSearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// SortingSortColumn values
        /// </summary>
        public static class SortingSortColumn
        {
            /// <summary>
            /// The texts are upper case, and UpdateDate holds "DATE"; they match the constants in
            /// the configuration criteria.
            /// </summary>
            public const string Code = "CODE";
            public const string Label = "LABEL";
            public const string Description = "DESCRIPTION";
            public const string UpdateDate = "DATE";
        }


        #region members

        /// <summary>
        /// codeContaining
        /// </summary>
        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining { get; set; }
        /// <summary>
        /// labelContaining
        /// </summary>
        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining { get; set; }
        /// <summary>
        /// descriptionContaining
        /// </summary>
        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining { get; set; }
        /// <summary>
        /// isInternal
        /// </summary>
        [JsonProperty(PropertyName = "isInternal")]
        public bool? IsInternal { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MXSAMasterDataTableSearchCriteria() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSAMasterDataTableSearchCriteria(MXSAMasterDataTableSearchCriteria toCopy) : base(toCopy)
        {
            // The string filters are assigned directly, so null or empty values carry over
            // unchanged.
            this.CodeContaining = toCopy.CodeContaining;
            this.LabelContaining = toCopy.LabelContaining;
            this.DescriptionContaining = toCopy.DescriptionContaining;
            // IsInternal is nullable, so the copy keeps null distinct from false. A default
            // instance has null because its setup assigns nothing, unlike MXSAMasterDataTableData,
            // whose IsInternal starts true.
            this.IsInternal = toCopy.IsInternal;
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public override void Initialize()
        {
            // MSearchCriteria resets its own fields first; the four filters here are not touched.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
