/*
 * Holds filters for searches on top of the inherited search criteria: text fragments for code,
 * relative script path, label and description, and a list of codes to exclude. Three sort-column
 * names are offered, for code, label and description, and the ALL_ array lists them. The copy
 * constructor copies the inherited criteria and then the strings. It also builds a new
 * excluded-code list that holds the same code objects.
 */
namespace TorroVan.Messages
{
    #region Imports

    using System;
    using System.Collections.Generic;
    using TorroVan.LowLevel;
    using Newtonsoft.Json;

    #endregion

    [Serializable]
    public class MLifeCycleSearchCriteria : MSearchCriteria
    {
        #region Sorting

        public static readonly String SORTING_SORTCOLUMN_CODE = "CODE";
        public static readonly String SORTING_SORTCOLUMN_LABEL = "LABEL";
        public static readonly String SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";

        /// <summary>
        /// Three names, in the order CODE, LABEL, DESCRIPTION. The script-path filter has no sort
        /// column here.
        /// </summary>
        public static readonly String[] ALL_SORTING_SORTCOLUMN = { SORTING_SORTCOLUMN_CODE, SORTING_SORTCOLUMN_LABEL, SORTING_SORTCOLUMN_DESCRIPTION };

        #endregion

        [JsonProperty(PropertyName = "codeContaining")]
        public String CodeContaining;
        [JsonProperty(PropertyName = "relativeScriptPathContaining")]
        public String RelativeScriptPathContaining;
        [JsonProperty(PropertyName = "labelContaining")]
        public String LabelContaining;
        [JsonProperty(PropertyName = "descriptionContaining")]
        public String DescriptionContaining;
        /// <summary>
        /// The list starts empty rather than null, so codes can be added to a new instance
        /// directly.
        /// </summary>
        [JsonProperty(PropertyName = "excludedCodes")]
        public IList<MCode> ExcludedCodes = new List<MCode>();

        public MLifeCycleSearchCriteria()
        {
            InitializeSpecificFields();
        }

        #region Copy
        public MLifeCycleSearchCriteria(MLifeCycleSearchCriteria toCopy) :
            base(toCopy)
        {
            CodeContaining = toCopy.CodeContaining;
            // These codes are shared with the source and not cloned, unlike the single-code fields
            // in the other criteria, which are cloned by reflection. A null list on the source
            // makes the List constructor throw.
            ExcludedCodes = new List<MCode>(toCopy.ExcludedCodes); // not deep copied
            RelativeScriptPathContaining = toCopy.RelativeScriptPathContaining;
            LabelContaining = toCopy.LabelContaining;
            DescriptionContaining = toCopy.DescriptionContaining;
        }
        #endregion

        #region Initialize
        /// <summary>
        /// Only the base reset runs. All four text filters and the excluded codes keep their
        /// values.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
