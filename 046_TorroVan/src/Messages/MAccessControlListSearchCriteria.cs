using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Filter and sort options for ACL searches. Paging and sorting fields come from
    /// MSearchCriteria, which the copy constructor copies through its base constructor first.
    /// </summary>
    [Serializable]
    public class MAccessControlListSearchCriteria : MSearchCriteria
    {
        #region Constructors and Destructor

        /// <summary>
        /// Create a new instance.
        /// </summary>
        public MAccessControlListSearchCriteria()
        {
            // Initialize members
            InitializeSpecificFields();
        }

        /// <summary>
        /// Create a copy of the <see cref="MAccessControlListSearchCriteria"/> message.
        /// </summary>
        /// <param name="toCopy">The message to copy.</param>
        public MAccessControlListSearchCriteria(MAccessControlListSearchCriteria toCopy) : base(toCopy)
        {
            // Create full copy here

            CodeContaining = toCopy.CodeContaining;

            // Strings are immutable, so assigning the reference is already a full copy.
            LabelContaining = toCopy.LabelContaining;

            // Per the property comments, an empty or null filter string means that filter is not
            // applied.
            DescriptionContaining = toCopy.DescriptionContaining;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Part of code to filter for. Empty string will be ignored.
        /// </summary>
        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining;

        /// <summary>
        /// Part of label to filter for. Empty string will be ignored.
        /// </summary>
        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining;

        /// <summary>
        /// Part of description to filter for. Empty string will be ignored.
        /// </summary>
        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining;
        #endregion

        #region Generic Object Methods

        /// <summary>
        /// This function initializes all members.
        /// </summary>
        public override void Initialize()
        {
            // Initialize base members
            base.Initialize();

            // Initialize members
            InitializeSpecificFields();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Adds no filter defaults, so a new criteria object starts with all three filters unset.
        /// </summary>
        private void InitializeSpecificFields()
        {

        }

        #endregion

        #region MAccessControlListSearchCriteria Sorting

        /// <summary>
        /// Holds the allowed sorting sort columns.
        /// </summary>
        public static class SortingSortColumn
        {
            /// <summary>
            /// SortColumn value for Code based sorting.
            /// </summary>
            public const string Code = "CODE";

            /// <summary>
            /// SortColumn value for Label based sorting.
            /// </summary>
            public const string Label = "LABEL";

            /// <summary>
            /// SortColumn value for Description based sorting.
            /// </summary>
            public const string Description = "DESCRIPTION";

        }

        #endregion
    }
}
