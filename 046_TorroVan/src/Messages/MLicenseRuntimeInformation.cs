/*
 * Reports current license usage: counts of guaranteed users and concurrent seats for full,
 * no-workflow and read-only access, an optional count of technical requests, an optional next
 * reset date, and a list of session entries. The counts mirror the limits in the license
 * information message. The copy constructor assigns the values and builds a new session list
 * sharing its elements. The initialisers set nothing.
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
    public class MLicenseRuntimeInformation : IMessage
    {
        [JsonProperty(PropertyName = "numberOfGuaranteedFullUsers")]
        public int NumberOfGuaranteedFullUsers;
        [JsonProperty(PropertyName = "numberOfGuaranteedNoWorkflowUsers")]
        public int NumberOfGuaranteedNoWorkflowUsers;
        [JsonProperty(PropertyName = "numberOfGuaranteedReadOnlyUsers")]
        public int NumberOfGuaranteedReadOnlyUsers;
        [JsonProperty(PropertyName = "numberOfConcurrentFullSeats")]
        public int NumberOfConcurrentFullSeats;
        [JsonProperty(PropertyName = "numberOfConcurrentNoWorkflowSeats")]
        public int NumberOfConcurrentNoWorkflowSeats;
        [JsonProperty(PropertyName = "numberOfConcurrentReadOnlySeats")]
        public int NumberOfConcurrentReadOnlySeats;
        /// <summary>
        /// Unlike the six counts, this count and the reset date are nullable, so an unset value is
        /// null and is distinct from zero or DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "numberOfTechnicalRequests")]
        public int? NumberOfTechnicalRequests;
        [JsonProperty(PropertyName = "nextResetDate")]
        public DateTime? NextResetDate;
        /// <summary>
        /// The list starts empty rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "concurrentSessions")]
        public IList<MSessionInfo> ConcurrentSessions = new List<MSessionInfo>();

        public MLicenseRuntimeInformation()
        {
            InitializeSpecificFields();
        }

        #region Copy
        public MLicenseRuntimeInformation(MLicenseRuntimeInformation toCopy)
        {
            NumberOfGuaranteedFullUsers = toCopy.NumberOfGuaranteedFullUsers;
            NumberOfGuaranteedNoWorkflowUsers = toCopy.NumberOfGuaranteedNoWorkflowUsers;
            NumberOfGuaranteedReadOnlyUsers = toCopy.NumberOfGuaranteedReadOnlyUsers;
            NumberOfConcurrentFullSeats = toCopy.NumberOfConcurrentFullSeats;
            NumberOfConcurrentNoWorkflowSeats = toCopy.NumberOfConcurrentNoWorkflowSeats;
            NumberOfConcurrentReadOnlySeats = toCopy.NumberOfConcurrentReadOnlySeats;
            NumberOfTechnicalRequests = toCopy.NumberOfTechnicalRequests;
            NextResetDate = toCopy.NextResetDate;
            // Adding or removing entries on the copy leaves the source list unchanged. Editing a
            // shared session object changes it in both. A null list on the source makes the List
            // constructor throw.
            ConcurrentSessions = new List<MSessionInfo>(toCopy.ConcurrentSessions); // not deep copied
        }
        #endregion

        #region Initialize
        /// <summary>
        /// Nothing is reset, so all counts and the session list keep their values.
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
