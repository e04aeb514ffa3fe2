using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Class MExternalTableListSearchCriteria
    /// </summary>
    [Serializable]
    public class MExternalTableListSearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// Adds three text filters. All start as null, which per their summaries means no filtering
        /// on that field.
        /// </summary>
        public MExternalTableListSearchCriteria()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// Base criteria are copied first. The three strings are shared references, which are
        /// equivalent to copies.
        /// </summary>
        public MExternalTableListSearchCriteria(MExternalTableListSearchCriteria toCopy) : base(toCopy)
        {
            // Copy construct members
            CodeContaining = toCopy.CodeContaining;
            // A null or empty value means every label matches.
            LabelContaining = toCopy.LabelContaining;
            // A null or empty value means every description matches.
            DescriptionContaining = toCopy.DescriptionContaining;

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        #region Properties

        /// <summary>
        /// Only extensions that contain this text in SearchCriteria.
        /// If empty/null, no filter.
        /// </summary>
        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining { get; set; }

        /// <summary>
        /// Only extensions that contain this text in their string representation are returned.
        /// If empty/null all extensions match.
        /// </summary>
        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining { get; set; }

        /// <summary>
        /// Only extensions that contain this text in their string representation are returned.
        /// If empty/null all extensions match.
        /// </summary>
        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public override void Initialize()
        {
            // Base defaults first, then this class's own.
            base.Initialize();;

            // Re-applies this class's defaults; it currently sets nothing.
            InitializeSpecificFields();

            //----------------------
            // Custom Initialization
            //----------------------


            //----------------------
        }

        /// <summary>
        /// Initializes class specific fields
        /// <remarks>
        /// Use this method to initialize a Mandatory property with a default value.
        /// It will be called during construction or at deserialization time.
        /// </remarks>
        /// </summary>
        private void InitializeSpecificFields()
        {
            //----------------------
            // Field Initialization
            //----------------------

            // Each mandatory property shall be initialized to a valid default value too.


            //----------------------
        }

        #endregion

        /// <summary>
        /// Helper class so search criteria can be built using the nested dotted syntax
        /// </summary>
        public static class SortingSortColumn
        {
            /// <summary>
            /// Constant for CODE.
            /// </summary>
            public const string Code = "CODE";

            /// <summary>
            /// Constant for LABEL.
            /// </summary>
            public const string Label = "LABEL";

            /// <summary>
            /// Constant for DESCRIPTION.
            /// </summary>
            public const string Description = "DESCRIPTION";

            /// <summary>
            /// Constant for CRDATE.
            /// </summary>
            public const string CreationDate = "CRDATE";
        }
    }
}
