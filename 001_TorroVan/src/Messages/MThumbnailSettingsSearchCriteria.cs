/*
 * Describes the filters for a ThumbnailSettings search on top of MSearchCriteria: substring
 * filters on code, label and description, optional width and height values, and three accepted
 * sort-column names. The copy constructor hands the inherited fields to the base copy constructor
 * and then copies the five local values. Initialize resets the base criteria before running the
 * local step, which sets nothing.
 */
using Newtonsoft.Json;

namespace TorroVan.Messages {
    ///<summary>
    ///Class <code>MThumbnailSettingsSearchCriteria</code> defines the criteria for searching a <code>ThumbnailSettings</code> resource.
    ///
    ///<seealso cref="TorroVan.API.IThumbnailSettingsAPI.Search()"/>    
    ///</summary>
    [System.Serializable]
    public class MThumbnailSettingsSearchCriteria : MSearchCriteria {
        public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";
        public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";
        public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";
        /// <summary>
        /// Lists the three valid sort columns; unlike the Thesaurus criteria, there are no
        /// creation-date or update-date columns here.
        /// </summary>
        public static readonly string[] ALL_SORTING_SORTCOLUMN = new string[] { SORTING_SORTCOLUMN_CODE, SORTING_SORTCOLUMN_LABEL, SORTING_SORTCOLUMN_DESCRIPTION };
        
        [JsonProperty(PropertyName = "codeContaining")]
        public string CodeContaining;

        [JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining;

        [JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining;

        /// <summary>
        /// Nullable so that an absent width can be told apart from zero.
        /// </summary>
        [JsonProperty(PropertyName = "width")]
        public int? Width;

        [JsonProperty(PropertyName = "height")]
        public int? Height;
        
        public MThumbnailSettingsSearchCriteria() {
            InitializeSpecificFields();
        }

        public MThumbnailSettingsSearchCriteria(MThumbnailSettingsSearchCriteria toCopy) : base(toCopy) {
            CodeContaining = toCopy.CodeContaining;
            LabelContaining = toCopy.LabelContaining;
            DescriptionContaining = toCopy.DescriptionContaining;
            Width = toCopy.Width;
            Height = toCopy.Height;
        }

        public override void Initialize() {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields() {
        }
    }
}
