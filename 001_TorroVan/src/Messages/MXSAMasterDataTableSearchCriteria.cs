using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    [Serializable]
    public partial class MXSAMasterDataTableSearchCriteria : MSearchCriteria
    {

        /// <summary>
        /// The three substring filters are plain strings.
        /// </summary>
        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining;
        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining;
        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining;

        /// <summary>
        /// Sort column codes for master data table searches; ALL_SORTING_SORTCOLUMN must list every
        /// constant defined here.
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";
        public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";
        public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";
        public static readonly string SORTING_SORTCOLUMN_ORIGINAL_DATE = "ODATE";
        public static readonly string SORTING_SORTCOLUMN_COMPILED_DATE = "CDATE";
        public static readonly string[] ALL_SORTING_SORTCOLUMN = new[] { SORTING_SORTCOLUMN_CODE,SORTING_SORTCOLUMN_LABEL,SORTING_SORTCOLUMN_DESCRIPTION,SORTING_SORTCOLUMN_ORIGINAL_DATE,SORTING_SORTCOLUMN_COMPILED_DATE };


        /// <summary>
        /// The default constructor of MXSAMasterDataTableSearchCriteria
        /// </summary>
        public MXSAMasterDataTableSearchCriteria() {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The copy constructor of MXSAMasterDataTableSearchCriteria
        /// </summary>
        /// <param name="toCopy">The copied MXSAMasterDataTableSearchCriteria</param>
        public MXSAMasterDataTableSearchCriteria(MXSAMasterDataTableSearchCriteria toCopy) : base(toCopy) {
            // The filter strings are copied by reference, which is enough because strings are
            // immutable.
            CodeContaining = toCopy.CodeContaining;
            LabelContaining = toCopy.LabelContaining;
            DescriptionContaining = toCopy.DescriptionContaining;
        }

        /// <summary>
        /// Initializes this object with its default values.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes the attributes that are specific to this class and not inherited.
        /// </summary>
        private void InitializeSpecificFields() {
        }

    }

}
