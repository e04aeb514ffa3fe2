/*
 * Search criteria for delegation definitions on top of MSearchCriteria: substrings to look for in
 * the code, label and description, and optional supervisor, operator and substitute codes. The
 * nested SortingSortColumn class supplies column names for sorting. The copy constructor copies
 * the strings directly, since strings are immutable, and clones each present code through its
 * runtime type; no defaults are added beyond the base class's.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    [Serializable()]
    public class MDelegationDefinitionSearchCriteria : MSearchCriteria
    {
        #region sorting columns
        /// <summary>
        /// The values are const, so C# compiles them into every caller; changing one means
        /// rebuilding all referencing assemblies before they see the new text.
        /// </summary>
        public static class SortingSortColumn
        {
            public const string Code = "CODE";
            public const string Label = "LABEL";
            public const string Description = "DESCRIPTION";
        }
        #endregion

        public MDelegationDefinitionSearchCriteria()
        {
            this.InitializeSpecificFields();
        }

        public MDelegationDefinitionSearchCriteria(MDelegationDefinitionSearchCriteria toCopy)
            :base(toCopy)
        {
            this.CodeContaining = toCopy.CodeContaining;
            this.LabelContaining = toCopy.LabelContaining;
            this.DescriptionContaining = toCopy.DescriptionContaining;
            // Each of the three codes is cloned only when present, through the copy constructor of
            // its runtime type; an absent code stays null in the copy.
            if (toCopy.Supervisor != null)
                this.Supervisor = (MCode)Activator.CreateInstance(toCopy.Supervisor.GetType(), toCopy.Supervisor);
            else
                this.Supervisor = null;
            if (toCopy.Operator != null)
                this.Operator = (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator);
            else
                this.Operator = null;
            if (toCopy.Substitute != null)
                this.Substitute = (MCode)Activator.CreateInstance(toCopy.Substitute.GetType(), toCopy.Substitute);
            else
                this.Substitute = null;
        }

        #region public CodeContaining {get;set;}
        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining { get; set; }
        #endregion

        #region public LabelContaining {get;set;}
        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining { get; set; }
        #endregion

        #region public DescriptionContaining {get;set;}
        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining { get; set; }
        #endregion

        #region public Supervisor {get;set;}
        [JsonProperty(PropertyName = "supervisor")]
        public MCode Supervisor { get; set; }
        #endregion

        #region public Operator {get;set;}
        [JsonProperty(PropertyName = "operator")]
        public MCode Operator { get; set; }
        #endregion

        #region public Substitute {get;set;}
        [JsonProperty(PropertyName = "substitute")]
        public MCode Substitute { get; set; }
        #endregion

        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
