/*
 * Holds filters for job-run searches on top of the inherited search criteria: a job code, optional
 * lower and upper bounds on begin and end dates, and an optional success flag. Two sort-column
 * names are offered, and the ALL_ array lists both. The copy constructor copies the inherited
 * criteria first, then clones the job code by reflection on its runtime type. The date and flag
 * values are assigned directly.
 */
namespace TorroVan.Messages
{
    #region Imports

    using System;
    using TorroVan.LowLevel;
    using Newtonsoft.Json;

    #endregion

    [Serializable]
    public class MJobRunSearchCriteria : MSearchCriteria
    {
        #region Sorting

        public static readonly String SORTING_SORTCOLUMN_BEGIN = "BEGIN";
        public static readonly String SORTING_SORTCOLUMN_END = "END";

        /// <summary>
        /// A new sort-column constant is not part of this array unless it is added here as well.
        /// </summary>
        public static readonly String[] ALL_SORTING_SORTCOLUMN = { SORTING_SORTCOLUMN_BEGIN, SORTING_SORTCOLUMN_END };

        #endregion

        [JsonProperty(PropertyName = "job")]
        public MCode Job;
        /// <summary>
        /// Each bound is nullable, so an unset bound stays null and is distinct from
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "minBeginDate")]
        public DateTime? MinBeginDate;
        [JsonProperty(PropertyName = "maxBeginDate")]
        public DateTime? MaxBeginDate;
        [JsonProperty(PropertyName = "minEndDate")]
        public DateTime? MinEndDate;
        [JsonProperty(PropertyName = "maxEndDate")]
        public DateTime? MaxEndDate;
        [JsonProperty(PropertyName = "success")]
        public bool? Success;

        public MJobRunSearchCriteria()
        {
            InitializeSpecificFields();
        }

        #region Copy
        public MJobRunSearchCriteria(MJobRunSearchCriteria toCopy) :
            base(toCopy)
        {
            Job = toCopy.Job == null ? null : (MCode)Activator.CreateInstance(toCopy.Job.GetType(), toCopy.Job);
            MinBeginDate = toCopy.MinBeginDate;
            MaxBeginDate = toCopy.MaxBeginDate;
            MinEndDate = toCopy.MinEndDate;
            MaxEndDate = toCopy.MaxEndDate;
            Success = toCopy.Success;
        }
        #endregion

        #region Initialize
        /// <summary>
        /// Calls the base reset. This class adds no defaults, so the job, date and success filters
        /// keep their values.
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
