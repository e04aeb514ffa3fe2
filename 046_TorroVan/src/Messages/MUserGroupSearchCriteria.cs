using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserGroupSearchCriteria
    /// </summary>
    [Serializable()]
    public class MUserGroupSearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// Constant SORTING_SORTCOLUMN_CODE
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";

        /// <summary>
        /// Constant SORTING_SORTCOLUMN_LABEL
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";

        /// <summary>
        /// Constant SORTING_SORTCOLUMN_DESCRIPTION
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";

        /// <summary>
        /// Constant SORTING_SORTCOLUMN_CREATION_DATE
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE";

        /// <summary>
        /// Constant ALL_SORTING_SORTCOLUMN
        /// </summary>
        public static readonly string[] ALL_SORTING_SORTCOLUMN = { SORTING_SORTCOLUMN_CODE, SORTING_SORTCOLUMN_LABEL, SORTING_SORTCOLUMN_DESCRIPTION, SORTING_SORTCOLUMN_CREATION_DATE };



        /// <summary>
        /// Creates a new instance of the class <see cref="MUserGroupSearchCriteria" />.
        /// </summary>
        public MUserGroupSearchCriteria()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserGroupSearchCriteria" />.
        /// </summary>
        public MUserGroupSearchCriteria(MUserGroupSearchCriteria toCopy)
            : base(toCopy)
        {
            // The filter strings are copied by reference, which is enough because strings cannot
            // be changed. The sort column passed to the base criteria should be one of
            // ALL_SORTING_SORTCOLUMN.
            this.CodeContaining = toCopy.CodeContaining;
            this.LabelContaining = toCopy.LabelContaining;
            this.DescriptionContaining = toCopy.DescriptionContaining;
            // The ForUser and ForAccesClass filters are cloned by their runtime type, and a filter
            // that is not set stays null.
            this.ForUser = toCopy.ForUser != null ? (MCode)Activator.CreateInstance(toCopy.ForUser.GetType(), toCopy.ForUser) : null;
            this.ForAccesClass = toCopy.ForAccesClass != null ? (MCode)Activator.CreateInstance(toCopy.ForAccesClass.GetType(), toCopy.ForAccesClass) : null;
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
        /// The codeContaining property
        /// </summary>
        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining;

        /// <summary>
        /// The labelContaining property
        /// </summary>
        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining;

        /// <summary>
        /// The descriptionContaining property
        /// </summary>
        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining;

        /// <summary>
        /// The forUser property
        /// </summary>
        [JsonProperty(PropertyName = "forUser")]
        public MCode ForUser;

        /// <summary>
        /// The forAccesClass property
        /// </summary>
        [JsonProperty(PropertyName = "forAccesClass")]
        public MCode ForAccesClass;

        #endregion
    }
}
