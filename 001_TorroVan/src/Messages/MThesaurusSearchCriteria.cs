/*
 * Describes the filters for a Thesaurus search as a subtype of MSearchCriteria, adding label and
 * description substring filters and the accepted sort-column names. The copy constructor lets the
 * base class copy the inherited criteria first and then copies the two strings. Initialize
 * likewise resets the base criteria before running the local step.
 */
namespace TorroVan.Messages {
    ///<summary>
    ///Class <code>MThesaurusSearchCriteria</code> defines the criteria for searching a <code>Thesaurus</code> resource.
    ///
    ///<seealso cref="TorroVan.API.IThesaurusAPI.Search()"/>    
    ///</summary>
    [System.Serializable]
    public class MThesaurusSearchCriteria : MSearchCriteria {
        public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";
        public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";
        public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";
        public static readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE";
        public static readonly string SORTING_SORTCOLUMN_UPDATE_DATE = "UPDATE";
        /// <summary>
        /// Gathers the five sort-column names in declaration order so callers can list or check
        /// valid values; a new column must be added here as well.
        /// </summary>
        public static readonly string[] ALL_SORTING_SORTCOLUMN = new string[] { SORTING_SORTCOLUMN_CODE, SORTING_SORTCOLUMN_LABEL, SORTING_SORTCOLUMN_DESCRIPTION, SORTING_SORTCOLUMN_CREATION_DATE, SORTING_SORTCOLUMN_UPDATE_DATE };
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "labelContaining")]
        public string LabelContaining;

        [Newtonsoft.Json.JsonProperty(PropertyName = "descriptionContaining")]
        public string DescriptionContaining;

        public MThesaurusSearchCriteria() {
            InitializeSpecificFields();
        }

        public MThesaurusSearchCriteria(MThesaurusSearchCriteria toCopy) : base(toCopy) {
            LabelContaining = toCopy.LabelContaining;
            DescriptionContaining = toCopy.DescriptionContaining;
        }

        /// <summary>
        /// Resets the inherited criteria first; the local step sets nothing, so both text filters
        /// keep their values.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields() {
        }
    }
}
