/*
 * Holds filters for job searches on top of the inherited search criteria: a job type code and text
 * fragments for label and description. Seven sort-column names are declared, and the ALL_ array
 * lists them in the order ID, LABEL, DESCRIPTION, JOB_TYPE, LAST_RUN, NEXT_RUN, STATE. The copy
 * constructor copies the inherited criteria first, then clones the job type by reflection on its
 * runtime type and assigns both strings.
 */
namespace TorroVan.Messages
{
    #region Imports

    using System;
    using TorroVan.LowLevel;
    using Newtonsoft.Json;

    #endregion

    [Serializable]
    public class MJobSearchCriteria : MSearchCriteria
    {
        #region Sorting

        public static readonly String SORTING_SORTCOLUMN_ID = "ID";
        public static readonly String SORTING_SORTCOLUMN_LABEL = "LABEL";
        public static readonly String SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";
        public static readonly String SORTING_SORTCOLUMN_JOB_TYPE = "JOB_TYPE";
        public static readonly String SORTING_SORTCOLUMN_LAST_RUN = "LAST_RUN";
        public static readonly String SORTING_SORTCOLUMN_NEXT_RUN = "NEXT_RUN";
        public static readonly String SORTING_SORTCOLUMN_STATE = "STATE";

        /// <summary>
        /// A new sort-column constant is not part of this array unless it is added here too. The
        /// array's order is the order given above.
        /// </summary>
        public static readonly String[] ALL_SORTING_SORTCOLUMN = { SORTING_SORTCOLUMN_ID, SORTING_SORTCOLUMN_LABEL, SORTING_SORTCOLUMN_DESCRIPTION, SORTING_SORTCOLUMN_JOB_TYPE, SORTING_SORTCOLUMN_LAST_RUN, SORTING_SORTCOLUMN_NEXT_RUN, SORTING_SORTCOLUMN_STATE };

        #endregion

        [JsonProperty(PropertyName = "jobType")]
        public MCode JobType;
        [JsonProperty(PropertyName = "labelContaining")]
        public String LabelContaining;
        [JsonProperty(PropertyName = "descriptionContaining")]
        public String DescriptionContaining;

        public MJobSearchCriteria()
        {
            InitializeSpecificFields();
        }

        #region Copy
        public MJobSearchCriteria(MJobSearchCriteria toCopy) :
            base(toCopy)
        {
            // Cloning by reflection keeps the runtime subclass of the code and needs a public
            // constructor taking that object. Null stays null.
            JobType = toCopy.JobType == null ? null : (MCode)Activator.CreateInstance(toCopy.JobType.GetType(), toCopy.JobType);
            LabelContaining = toCopy.LabelContaining;
            DescriptionContaining = toCopy.DescriptionContaining;
        }
        #endregion

        #region Initialize
        /// <summary>
        /// Only the base reset runs. The job type and both text filters keep their values.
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
