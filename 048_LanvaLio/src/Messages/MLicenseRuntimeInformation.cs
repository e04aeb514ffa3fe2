/*
 * Reports counts of guaranteed users and concurrent seats, technical-request figures and the list
 * of concurrent sessions as a JSON message. The copy constructor copies the counts directly and
 * rebuilds the session list. Initialize delegates to the private InitializeSpecificFields, which
 * assigns nothing.
 */
using System;
using System.Collections.Generic;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	
	/// <summary>
	/// License Information.
	/// </summary>
    [Serializable]
	public class MLicenseRuntimeInformation : IMessage {

		/// <summary>
		/// These six counts are ints that default to 0 when not set.
		/// </summary>
		[JsonProperty(PropertyName = "numberOfGuaranteedFullUsers")]
		public int NumberOfGuaranteedFullUsers { get; set; }

		[JsonProperty(PropertyName = "numberOfGuaranteedNoWorkflowUsers")]
		public int NumberOfGuaranteedNoWorkflowUsers { get; set; }

		[JsonProperty(PropertyName = "numberOfGuaranteedReadOnlyUsers")]
		public int NumberOfGuaranteedReadOnlyUsers { get; set; }

		[JsonProperty(PropertyName = "numberOfConcurrentFullSeats")]
		public int NumberOfConcurrentFullSeats { get; set; }

		[JsonProperty(PropertyName = "numberOfConcurrentNoWorkflowSeats")]
		public int NumberOfConcurrentNoWorkflowSeats { get; set; }

		[JsonProperty(PropertyName = "numberOfConcurrentReadOnlySeats")]
		public int NumberOfConcurrentReadOnlySeats { get; set; }

		/// <summary>
		/// Nullable, so a null serializes as JSON null and stays distinct from a count of 0.
		/// </summary>
		[JsonProperty(PropertyName = "numberOfTechnicalRequests")]
		public int? NumberOfTechnicalRequests { get; set; }

		/// <summary>
		/// Nullable like the request count, so an unset date stays null instead of falling back to
		/// DateTime.MinValue.
		/// </summary>
		[JsonProperty(PropertyName = "nextResetDate")]
		public DateTime? NextResetDate { get; set; }

		/// <summary>
		/// Starts as an empty list, so a freshly built instance can be enumerated or appended to
		/// without a null check.
		/// </summary>
		[JsonProperty(PropertyName = "concurrentSessions")]
		public IList<MSessionInfo> ConcurrentSessions { get; set; } = new List<MSessionInfo>();

		
		/// <summary>
		/// Default MLicenseRuntimeInformation constructor.
		/// </summary>
		public MLicenseRuntimeInformation() {
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLicenseRuntimeInformation constructor for copy.
		/// </summary>
		public MLicenseRuntimeInformation(MLicenseRuntimeInformation toCopy) {
			NumberOfGuaranteedFullUsers = toCopy.NumberOfGuaranteedFullUsers;
			NumberOfGuaranteedNoWorkflowUsers = toCopy.NumberOfGuaranteedNoWorkflowUsers;
			NumberOfGuaranteedReadOnlyUsers = toCopy.NumberOfGuaranteedReadOnlyUsers;
			NumberOfConcurrentFullSeats = toCopy.NumberOfConcurrentFullSeats;
			NumberOfConcurrentNoWorkflowSeats = toCopy.NumberOfConcurrentNoWorkflowSeats;
			NumberOfConcurrentReadOnlySeats = toCopy.NumberOfConcurrentReadOnlySeats;
			NumberOfTechnicalRequests = toCopy.NumberOfTechnicalRequests;
			NextResetDate = toCopy.NextResetDate;
			// Builds a new list holding the same MSessionInfo references: adding or removing
			// sessions on the copy leaves toCopy's list untouched, but edits to a session object
			// show in both. A null toCopy.ConcurrentSessions makes the List constructor throw
			// ArgumentNullException.
			ConcurrentSessions = new List<MSessionInfo>(toCopy.ConcurrentSessions);
		}
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public virtual void Initialize() {
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
		}
		
	}
}
