using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Bean that respesents a search criteria to perform a search with (some) RenditionSettings's fields
    /// </summary>
    [Serializable]
    public class MRenditionSettingsSearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// These are the accepted sort column names, sent as upper-case strings. Renaming one
        /// changes the value sent.
        /// </summary>
        public static class SortingSortColumn
        {
            /// <summary>
            /// These names match the three Containing filters below.
            /// </summary>
            public const String Code = "CODE";
            public const String Label = "LABEL";
            public const String Description = "DESCRIPTION";
        }

        /// <summary>
        /// Value of the 'code' field must contain this string.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "codeContaining")]
        public String CodeContaining { get; set; }

        /// <summary>
        /// Value of the 'label' field must contain this string.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "labelContaining")]
        public String LabelContaining { get; set; }

        /// <summary>
        /// Value of the 'description' field must contain this string.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "descriptionContaining")]
        public String DescriptionContaining { get; set; }

        public MRenditionSettingsSearchCriteria()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The base constructor copies the shared search fields. This constructor then copies the
        /// three filter strings, which can be null.
        /// </summary>
        public MRenditionSettingsSearchCriteria(MRenditionSettingsSearchCriteria toCopy) : base(toCopy)
        {
            CodeContaining = toCopy.CodeContaining;
            LabelContaining = toCopy.LabelContaining;
            DescriptionContaining = toCopy.DescriptionContaining;
        }

        #region Overidden Implementation

        /// <summary>
        /// Resets and initializes the fields in this class.
        /// </summary>
        public override void Initialize()
        {
            // The base criteria are reset first, and then the fields of this level.
            base.Initialize();
            InitializeSpecificFields();
        }

        #endregion

        private void InitializeSpecificFields()
        {
        }
    }
}
