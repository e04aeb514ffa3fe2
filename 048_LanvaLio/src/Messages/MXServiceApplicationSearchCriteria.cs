/*
 * Search criteria for service applications, matching on text contained in the code, label or
 * description, with the sort column codes accepted for them.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MXServiceApplicationSearchCriteria : MSearchCriteria
    {
        public MXServiceApplicationSearchCriteria()
        {
            InitializeSpecificFields();
        }
        public MXServiceApplicationSearchCriteria(MXServiceApplicationSearchCriteria toCopy) : base(toCopy)
        {
            CodeContaining = toCopy.CodeContaining;
            LabelContaining = toCopy.LabelContaining;
            DescriptionContaining = toCopy.DescriptionContaining;
        }
        /// <summary>
        /// The three filters are plain strings, copied by reference in the copy constructor, while
        /// the base fields are copied by MSearchCriteria.
        /// </summary>
        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining { get; set; }
        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining { get; set; }
        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining { get; set; }

        /// <summary>
        /// Sort codes, one per sortable column; CreationDate uses "CRDATE", the same code as in
        /// MXSAVersionSearchCriteria.
        /// </summary>
        public static class SortingSortColumn
        {
            public const string Code = "CODE";
            public const string Label = "LABEL";
            public const string Description = "DESCRIPTION";
            public const string CreationDate = "CRDATE";
            public const string MasterDataOriginalDate = "MDODATE";
            public const string MasterDataCompiledDate = "MDCDATE";
            public const string VersionDate = "VDATE";
        }
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
        }

    }
}
