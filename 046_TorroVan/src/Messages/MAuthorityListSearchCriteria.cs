namespace TorroVan.Messages {
    
    using Newtonsoft.Json;
    using System;
    
    
    /// <summary>
    /// Get paging and ordering criteria
    /// </summary>
    [System.SerializableAttribute()]
    public class MAuthorityListSearchCriteria : MSearchCriteria {
        
        /// <summary>
        /// Optional search criteria to perform
        /// </summary>
        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining;
        
        /// <summary>
        /// Optional search criteria to perform
        /// </summary>
        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining;
        
        /// <summary>
        /// Optional search criteria to perform
        /// </summary>
        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining;
        
        /// <summary>
        /// code
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";

        /// <summary>
        /// label
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";

        /// <summary>
        /// description
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";

        /// <summary>
        /// creation date
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE";

        /// <summary>
        /// All values accepted in Sorting.Sortcolumn
        /// </summary>
        public static readonly new string[] ALL_SORTING_SORTCOLUMN = new string[] {
                SORTING_SORTCOLUMN_CODE,
                SORTING_SORTCOLUMN_LABEL,
                SORTING_SORTCOLUMN_DESCRIPTION,
                SORTING_SORTCOLUMN_CREATION_DATE};
        
        /// <summary>
        /// Create a new instance of MAuthorityListSearchCriteria with default values
        /// </summary>
        public MAuthorityListSearchCriteria() {
            // Only the base search criteria defaults apply. The three Containing filters start as
            // null, which means no filter.
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Cloning constructor
        /// </summary>
        /// <param name="toCopy">Object of which we will copy the fields.</param>
        public MAuthorityListSearchCriteria(MAuthorityListSearchCriteria toCopy) : 
                base(toCopy) {
            // The filters are strings, so plain assignment gives an independent copy. A null
            // filter stays null, meaning no filter.
            this.CodeContaining = toCopy.CodeContaining;
            this.LabelContaining = toCopy.LabelContaining;
            this.DescriptionContaining = toCopy.DescriptionContaining;
        }

        /// <summary>
        /// Reinitialize the content of the current object
        /// </summary>
        public override void Initialize() {
            // The base resets the paging and sorting defaults. The Containing filters are not
            // cleared.
            base.Initialize();
            this.InitializeSpecificFields();
        }
        
        /// <summary>
        /// Initialize all the specific fields with default values
        /// </summary>
        private void InitializeSpecificFields() {
        }
    }
}
