/*
 * Search criteria for user groups, layered on the shared MSearchCriteria fields: three substring
 * filters on code, label and description, plus optional user and access-class codes.
 * SortingSortColumn holds the string identifiers of the sortable columns. The copy constructor
 * lets the base copy the inherited criteria, then copies the strings and rebuilds the two codes
 * through their runtime types. Initialize runs the base reset and then a local initializer that
 * sets nothing, so the group-specific filters keep their values.
 */
using Newtonsoft.Json;
using LanvaLio.Enums;
using System;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MUserGroupSearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// Constant column identifiers for sorting. This class never reads them itself, so they are
        /// there for callers choosing a sort column.
        /// </summary>
        public static class SortingSortColumn
        {
            public const string Code = "CODE";
            public const string Label = "LABEL";
            public const string Description = "DESCRIPTION";
            public const string CreationDate = "CRDATE";
        }

        #region Constructors

        public MUserGroupSearchCriteria() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The base copy runs first. The three strings are then assigned directly, and each MCode
        /// filter is rebuilt through its runtime type or left null when the source's is null.
        /// </summary>
        public MUserGroupSearchCriteria(MUserGroupSearchCriteria toCopy) : base(toCopy)
        {
            CodeContaining = toCopy.CodeContaining;
            LabelContaining = toCopy.LabelContaining;
            DescriptionContaining = toCopy.DescriptionContaining;
            ForUser = toCopy.ForUser != null ? (MCode)Activator.CreateInstance(toCopy.ForUser.GetType(), toCopy.ForUser) : default;
            ForAccesClass = toCopy.ForAccesClass != null ? (MCode)Activator.CreateInstance(toCopy.ForAccesClass.GetType(), toCopy.ForAccesClass) : default;
        }

        #endregion Constructors

        #region MUserGroupSearchCriteria Properties

        /// <summary>
        /// Code contains
        /// </summary>
        [JsonProperty(PropertyName = "codeContaining")] public string CodeContaining
        { get; set; }

        /// <summary>
        /// Label contains
        /// </summary>
        [JsonProperty(PropertyName = "labelContaining")] public string LabelContaining
        { get; set; }

        /// <summary>
        /// Description contains
        /// </summary>
        [JsonProperty(PropertyName = "descriptionContaining")] public string DescriptionContaining
        { get; set; }

        /// <summary>
        /// For user
        /// </summary>
        [JsonProperty(PropertyName = "forUser")] public MCode ForUser
        { get; set; }

        /// <summary>
        /// For acces class
        /// </summary>
        [JsonProperty(PropertyName = "forAccesClass")] public MCode ForAccesClass
        { get; set; }

        #endregion MUserGroupSearchCriteria Properties

        #region IMessage Members

        /// <summary>
        /// Initialize record to default value. Internal use only.
        /// </summary>
        public override void Initialize()
        {
            // Only the inherited criteria are reset; the five group filters are left unchanged.
            base.Initialize();
            InitializeSpecificFields();
        }

        #endregion IMessage Members

        #region Specific fields initializer

        private void InitializeSpecificFields()
        {
        }

        #endregion Specific fields initializer
    }
}
