/*
 * Search criteria for configurations, adding to MSearchCriteria three string filters named for
 * code, label and description, plus four sort column constants. The constructors and Initialize
 * run MSearchCriteria's part first and then this class's.
 */
using LanvaLio.Serialization.JsonAttributes;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// MXSAConfigurationSearchCriteria
    /// </summary>
    [Serializable]
    public class MXSAConfigurationSearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// SortingSortColumn values
        /// </summary>
        public static class SortingSortColumn
        {
            /// <summary>
            /// The constants are plain upper-case strings, and UpdateDate's text is "DATE". The
            /// master data table criteria define the same four names with the same texts.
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

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MXSAConfigurationSearchCriteria() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy"></param>
        public MXSAConfigurationSearchCriteria(MXSAConfigurationSearchCriteria toCopy) : base(toCopy)
        {
            // All three filters are strings, so assigning them shares values that cannot change in
            // place; null filters are copied as null.
            this.CodeContaining = toCopy.CodeContaining;
            this.LabelContaining = toCopy.LabelContaining;
            this.DescriptionContaining = toCopy.DescriptionContaining;
        }

        #endregion

		#region methods

        /// <summary>
        /// Initialisation method
        /// </summary>
        public override void Initialize()
        {
            // MSearchCriteria's Initialize runs first, then this class's empty setup; the three
            // filters keep their values.
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
