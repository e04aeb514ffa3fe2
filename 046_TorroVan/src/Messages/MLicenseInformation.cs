/*
 * Holds license limits as a JSON message. It carries a license type string, a company name, a
 * validity date, and maximum counts of guaranteed users and concurrent seats for full, no-workflow
 * and read-only access. It also carries a minimum seat reservation duration, a limit on
 * technical-user requests and that limit's reset duration. The copy constructor assigns every
 * field, and all of them are strings or value types, so the copy is independent of the source. The
 * initialisers set nothing, so numbers start at 0, strings at null and the date at
 * DateTime.MinValue.
 */
namespace TorroVan.Messages
{
    #region Imports

    using System;
    using TorroVan.LowLevel;
    using Newtonsoft.Json;

    #endregion

    [Serializable]
    public class MLicenseInformation : IMessage
    {
        #region Error

        /// <summary>
        /// INVALID is declared in its own region but is still the first of the five values in
        /// ALL_LICENSETYPE.
        /// </summary>
        public static readonly String LICENSETYPE_INVALID = "INVALID";

        #endregion
        #region LicenseType

        public static readonly String LICENSETYPE_DATABASE = "DATABASE";
        public static readonly String LICENSETYPE_SERVER = "SERVER";
        public static readonly String LICENSETYPE_CLUSTER_DATABASE = "CLUSTER_DATABASE";
        public static readonly String LICENSETYPE_CLUSTER_SERVER = "CLUSTER_SERVER";

        /// <summary>
        /// Five values in all: INVALID plus the four license types below it.
        /// </summary>
        public static readonly String[] ALL_LICENSETYPE = { LICENSETYPE_INVALID, LICENSETYPE_DATABASE, LICENSETYPE_SERVER, LICENSETYPE_CLUSTER_DATABASE, LICENSETYPE_CLUSTER_SERVER };

        #endregion

        [JsonProperty(PropertyName = "licenseType")]
        public String LicenseType;
        [JsonProperty(PropertyName = "companyName")]
        public String CompanyName;
        /// <summary>
        /// The date is not nullable, so an unset validity date reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        [JsonProperty(PropertyName = "maxValidityDate")]
        public DateTime MaxValidityDate;
        /// <summary>
        /// There are six limits, a guaranteed-user limit and a concurrent-seat limit for each of
        /// full, no-workflow and read-only access. Each has a matching count field in the runtime
        /// message, for example MaximumNumberOfConcurrentFullSeats and NumberOfConcurrentFullSeats.
        /// </summary>
        [JsonProperty(PropertyName = "maximumNumberOfGuaranteedFullUsers")]
        public int MaximumNumberOfGuaranteedFullUsers;
        [JsonProperty(PropertyName = "maximumNumberOfGuaranteedNoWorkflowUsers")]
        public int MaximumNumberOfGuaranteedNoWorkflowUsers;
        [JsonProperty(PropertyName = "maximumNumberOfGuaranteedReadOnlyUsers")]
        public int MaximumNumberOfGuaranteedReadOnlyUsers;
        [JsonProperty(PropertyName = "maximumNumberOfConcurrentFullSeats")]
        public int MaximumNumberOfConcurrentFullSeats;
        [JsonProperty(PropertyName = "maximumNumberOfConcurrentNoWorkflowSeats")]
        public int MaximumNumberOfConcurrentNoWorkflowSeats;
        [JsonProperty(PropertyName = "maximumNumberOfConcurrentReadOnlySeats")]
        public int MaximumNumberOfConcurrentReadOnlySeats;
        /// <summary>
        /// The two durations are long while the counts are int. Both durations are minute values,
        /// so 90 means an hour and a half.
        /// </summary>
        [JsonProperty(PropertyName = "minimumSeatReservationDurationInMinutes")]
        public long MinimumSeatReservationDurationInMinutes;
        [JsonProperty(PropertyName = "maximumNumberOfRequestsForTechnicalUsers")]
        public int MaximumNumberOfRequestsForTechnicalUsers;
        [JsonProperty(PropertyName = "numberOfRequestsResetDurationInMinutes")]
        public long NumberOfRequestsResetDurationInMinutes;

        public MLicenseInformation()
        {
            InitializeSpecificFields();
        }

        #region Copy
        public MLicenseInformation(MLicenseInformation toCopy)
        {
            LicenseType = toCopy.LicenseType;
            CompanyName = toCopy.CompanyName;
            MaxValidityDate = toCopy.MaxValidityDate;
            MaximumNumberOfGuaranteedFullUsers = toCopy.MaximumNumberOfGuaranteedFullUsers;
            MaximumNumberOfGuaranteedNoWorkflowUsers = toCopy.MaximumNumberOfGuaranteedNoWorkflowUsers;
            MaximumNumberOfGuaranteedReadOnlyUsers = toCopy.MaximumNumberOfGuaranteedReadOnlyUsers;
            MaximumNumberOfConcurrentFullSeats = toCopy.MaximumNumberOfConcurrentFullSeats;
            MaximumNumberOfConcurrentNoWorkflowSeats = toCopy.MaximumNumberOfConcurrentNoWorkflowSeats;
            MaximumNumberOfConcurrentReadOnlySeats = toCopy.MaximumNumberOfConcurrentReadOnlySeats;
            MinimumSeatReservationDurationInMinutes = toCopy.MinimumSeatReservationDurationInMinutes;
            MaximumNumberOfRequestsForTechnicalUsers = toCopy.MaximumNumberOfRequestsForTechnicalUsers;
            NumberOfRequestsResetDurationInMinutes = toCopy.NumberOfRequestsResetDurationInMinutes;
        }
        #endregion

        #region Initialize
        /// <summary>
        /// Nothing is reset, so Initialize leaves all limits, dates and strings as they are.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }
        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
