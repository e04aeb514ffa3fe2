/*
 * Adds channel filters to the shared MSearchCriteria: three text fragments for the code, label and
 * description, and a workflow code. The base copy constructor runs first, then these four are
 * copied, with the workflow cloned through its runtime type. SortingSortColumn gives the
 * upper-case column names used for sorting.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Serialization.JsonAttributes;

namespace LanvaLio.Messages
{
    [Serializable]
    public class MImportChannelSearchCriteria : MSearchCriteria
    {
        #region Public properties

        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining { get; set; }

        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining { get; set; }

        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining { get; set; }

        [JsonProperty(PropertyName = "workflow")]
        public MCode Workflow { get; set; }
        #endregion


        #region Constructors

        public MImportChannelSearchCriteria() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MImportChannelSearchCriteria(MImportChannelSearchCriteria toCopy) : base(toCopy)
        {
            this.CodeContaining = toCopy.CodeContaining;
            this.LabelContaining = toCopy.LabelContaining;
            this.DescriptionContaining = toCopy.DescriptionContaining;
            // The null check comes first because GetType on a null workflow would throw. A
            // non-null workflow is rebuilt with the one-argument constructor of its own type.
            this.Workflow = toCopy.Workflow == null ? null : (MCode)Activator.CreateInstance(toCopy.Workflow.GetType(), toCopy.Workflow);
        }
        #endregion


        #region Initializations

        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
        #endregion


        #region Public classes

        /// <summary>
        /// The constants are upper-case column names, so a sort by label uses "LABEL", not the
        /// property name LabelContaining.
        /// </summary>
        public static class SortingSortColumn
        {
            public const string Code = "CODE";
            public const string Label = "LABEL";
            public const string Description = "DESCRIPTION";
        }
        #endregion
    }
}
