using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Class MUserPasswordHistoryInfoSearchCriteria
    /// </summary>
    [Serializable()]
    public class MUserPasswordHistoryInfoSearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// Constant SORTING_SORTCOLUMN_DATE
        /// </summary>
        public static readonly string SORTING_SORTCOLUMN_DATE = "DATE";

        /// <summary>
        /// Constant ALL_SORTING_SORTCOLUMN
        /// </summary>
        public static readonly string[] ALL_SORTING_SORTCOLUMN = { SORTING_SORTCOLUMN_DATE };



        /// <summary>
        /// Creates a new instance of the class <see cref="MUserPasswordHistoryInfoSearchCriteria" />.
        /// </summary>
        public MUserPasswordHistoryInfoSearchCriteria()
        {
            // Initialize fields
            InitializeSpecificFields();
        }
        /// <summary>
        /// Creates a new instance of the class <see cref="MUserPasswordHistoryInfoSearchCriteria" />.
        /// </summary>
        public MUserPasswordHistoryInfoSearchCriteria(MUserPasswordHistoryInfoSearchCriteria toCopy)
            : base(toCopy)
        {
            // The only extra filter is User, cloned by its runtime type with null kept as null.
            // The sort column should be SORTING_SORTCOLUMN_DATE, the only value in
            // ALL_SORTING_SORTCOLUMN.
            this.User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
        }

        /// <summary>
        /// Initialize any internal field, also calling the parents Initialize method
        /// </summary>
        public override void Initialize()
        {
            // Initialize base class fields
            base.Initialize();
            // Initialize fields
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
        #region Properties
       /// <summary>
        /// The user property
        /// </summary>
        [JsonProperty(PropertyName = "user")]
        public MCode User;

        #endregion
    }
}
