/*
 * Carries a license's limits as a JSON message, with each property mapped to a camelCase JSON name
 * through JsonProperty. The copy constructor duplicates every field, and Initialize resets fields
 * through the private InitializeSpecificFields hook. That hook assigns nothing, so a new instance
 * keeps CLR defaults until its fields are set or deserialized.
 */
using System;
using LanvaLio.Enums;
using Newtonsoft.Json;

namespace LanvaLio.Messages {
	/// <summary>
	/// License Information.
	/// </summary>
    [Serializable]
	public class MLicenseInformation : IMessage {

		/// <summary>
		/// Nothing here assigns it, so after default construction it holds the enum's zero value.
		/// </summary>
		[JsonProperty(PropertyName = "licenseType")]
		public ELicenseType LicenseType { get; set; }

		[JsonProperty(PropertyName = "companyName")]
		public string CompanyName { get; set; }

		/// <summary>
		/// Non-nullable, so an unassigned value reads as DateTime.MinValue rather than null.
		/// </summary>
		[JsonProperty(PropertyName = "maxValidityDate")]
		public DateTime MaxValidityDate { get; set; }

		/// <summary>
		/// The three guaranteed-user limits and the three concurrent-seat limits that follow are
		/// plain ints that default to 0; this class enforces no range on them.
		/// </summary>
		[JsonProperty(PropertyName = "maximumNumberOfGuaranteedFullUsers")]
		public int MaximumNumberOfGuaranteedFullUsers { get; set; }

		[JsonProperty(PropertyName = "maximumNumberOfGuaranteedNoWorkflowUsers")]
		public int MaximumNumberOfGuaranteedNoWorkflowUsers { get; set; }

		[JsonProperty(PropertyName = "maximumNumberOfGuaranteedReadOnlyUsers")]
		public int MaximumNumberOfGuaranteedReadOnlyUsers { get; set; }

		[JsonProperty(PropertyName = "maximumNumberOfConcurrentFullSeats")]
		public int MaximumNumberOfConcurrentFullSeats { get; set; }

		[JsonProperty(PropertyName = "maximumNumberOfConcurrentNoWorkflowSeats")]
		public int MaximumNumberOfConcurrentNoWorkflowSeats { get; set; }

		[JsonProperty(PropertyName = "maximumNumberOfConcurrentReadOnlySeats")]
		public int MaximumNumberOfConcurrentReadOnlySeats { get; set; }

		/// <summary>
		/// A whole number of minutes held in a long; for example, 90 stands for an hour and a half.
		/// </summary>
		[JsonProperty(PropertyName = "minimumSeatReservationDurationInMinutes")]
		public long MinimumSeatReservationDurationInMinutes { get; set; }

		[JsonProperty(PropertyName = "maximumNumberOfRequestsForTechnicalUsers")]
		public int MaximumNumberOfRequestsForTechnicalUsers { get; set; }

		[JsonProperty(PropertyName = "numberOfRequestsResetDurationInMinutes")]
		public long NumberOfRequestsResetDurationInMinutes { get; set; }

		
		/// <summary>
		/// Default MLicenseInformation constructor.
		/// </summary>
		public MLicenseInformation() {
			// Runs the same reset as Initialize, and because that reset assigns nothing,
			// construction leaves all twelve properties at their defaults.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// MLicenseInformation constructor for copy.
		/// </summary>
		public MLicenseInformation(MLicenseInformation toCopy) {
			// Every field is a value type or an immutable string, so field-by-field assignment
			// gives a copy that shares no mutable state with toCopy; a null toCopy throws
			// NullReferenceException on this first access.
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
		
		/// <summary>
		/// Initialize all the message fields to their default value.
		/// </summary>
		public virtual void Initialize() {
			// Virtual so a derived message can override it; the overriding messages in this code
			// call base.Initialize() before resetting their own fields.
			InitializeSpecificFields();
		}
		
		/// <summary>
		/// Initialize specific message fields to their default value.
		/// </summary>
		private void InitializeSpecificFields() {
		}
		
	}
}
