namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// Search filters for retention definitions; every filter defaults to null, and the shared id,
    /// state, counting, paging and sorting come from MSearchCriteria.
    /// </summary>
    [Serializable()]
    public class MRetentionDefinitionSearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// These values repeat those in MRetentionDefinitionUpdateData; if one set changes, change
        /// the other too or filter values will stop matching stored actions.
        /// </summary>
        public static readonly string ACTION_PERMITTED_DELETION = "P";

        public static readonly string ACTION_FORCED_DELETION = "F";

        public static readonly string[] ALL_ACTION = new string[] {
                ACTION_PERMITTED_DELETION,
                ACTION_FORCED_DELETION};

        /// <summary>
        /// Column names accepted for sorting, meant for Sorting.SortColumn on the base criteria.
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";

        public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";

        public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";

        public static readonly string[] ALL_SORTING_SORTCOLUMN = new string[] {
                SORTING_SORTCOLUMN_CODE,
                SORTING_SORTCOLUMN_LABEL,
                SORTING_SORTCOLUMN_DESCRIPTION};

        /// <summary>
        /// chaîne exacte attendue dans le code du genre mortuaire
        /// </summary>
        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining;
        
        /// <summary>
        /// chaîne exacte attendue dans le titre d'un libellé du genre mortuaire
        /// </summary>
        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining;
        
        /// <summary>
        /// chaîne exacte attendue dans la description d'un libellé du genre mortuaire
        /// </summary>
        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining;
        
        /// <summary>
        /// Unlike the update data, no default is set here, so a null Action applies no action
        /// filter.
        /// </summary>
        [JsonProperty(PropertyName = "action")]
        public string Action;
        
        /// <summary>
        /// filtre sur la durée minimum de conservation à partir de laquelle l'action est possible
        /// </summary>
        [JsonProperty(PropertyName = "retMinMinDuration")]
        public long? RetMinMinDuration;
        
        /// <summary>
        /// filtre sur la durée maximum de conservation à partir de laquelle l'action est possible
        /// </summary>
        [JsonProperty(PropertyName = "retMinMaxDuration")]
        public long? RetMinMaxDuration;
        
        /// <summary>
        /// filtre sur la durée minimum de conservation des pièces vérifiées à partir de laquelle l'action est possible
        /// </summary>
        [JsonProperty(PropertyName = "retVerMinDuration")]
        public long? RetVerMinDuration;
        
        /// <summary>
        /// filtre sur la durée maximum de conservation des pièces vérifiées à partir de laquelle l'action est possible
        /// </summary>
        [JsonProperty(PropertyName = "retVerMaxDuration")]
        public long? RetVerMaxDuration;

        public MRetentionDefinitionSearchCriteria()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// The base copy rebuilds the id, state, counting, paging and sorting; all the filters here
        /// are strings or nullable numbers, so plain assignment copies them fully.
        /// </summary>
        public MRetentionDefinitionSearchCriteria(MRetentionDefinitionSearchCriteria toCopy)
            : base(toCopy)
        {
            this.CodeContaining = toCopy.CodeContaining;
            this.LabelContaining = toCopy.LabelContaining;
            this.DescriptionContaining = toCopy.DescriptionContaining;
            this.Action = toCopy.Action;
            this.RetMinMinDuration = toCopy.RetMinMinDuration;
            this.RetMinMaxDuration = toCopy.RetMinMaxDuration;
            this.RetVerMinDuration = toCopy.RetVerMinDuration;
            this.RetVerMaxDuration = toCopy.RetVerMaxDuration;
        }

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
