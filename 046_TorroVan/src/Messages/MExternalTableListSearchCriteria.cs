using System;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// Table list search criteria.
    /// </summary>
    [Serializable]
    public class MExternalTableListSearchCriteria : MSearchCriteria
    {
        #region Constants

        /// <summary>
        /// Sort by codes
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";

        /// <summary>
        /// Sort by labels
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";

        /// <summary>
        /// Sort by descriptions
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";

        /// <summary>
        /// Sort by creation date
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE";

        /// <summary>
        /// All possible sorting sortcolumn values
        /// </summary>
        public static readonly string[] ALL_SORTING_SORTCOLUMN = { SORTING_SORTCOLUMN_CODE, SORTING_SORTCOLUMN_LABEL, SORTING_SORTCOLUMN_DESCRIPTION, SORTING_SORTCOLUMN_CREATION_DATE };

        #endregion Constants


        #region Fields

        /// <summary>
        /// Filter on code.
        /// </summary>
        [JsonProperty("codeContaining")]
        public string CodeContaining;

        /// <summary>
        /// Filter on label.
        /// </summary>
        [JsonProperty("labelContaining")]
        public string LabelContaining;

        /// <summary>
        /// Filter on description.
        /// </summary>
        [JsonProperty("descriptionContaining")]
        public string DescriptionContaining;

        #endregion Fields


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MExternalTableListSearchCriteria()
        {
            // The three text filters start as null. Which of them the server applies is decided on
            // the server side.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MExternalTableListSearchCriteria(MExternalTableListSearchCriteria toCopy)
            : base(toCopy)
        {
            // The copy takes all three filters as they are, including nulls.
            CodeContaining = toCopy.CodeContaining;
            LabelContaining = toCopy.LabelContaining;
            DescriptionContaining = toCopy.DescriptionContaining;
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public override void Initialize()
        {
            // The MSearchCriteria defaults are applied first; the text filters are left as they
            // are.
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize specific fields (with default values).
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion Methods
    }
}
