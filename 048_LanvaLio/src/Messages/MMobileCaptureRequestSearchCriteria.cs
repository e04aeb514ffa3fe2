/*
 * Search filter for mobile capture requests. It adds an exact settings id; substring filters on
 * settings label, code, email, phone, first name and name; and min/max bounds on four dates:
 * creation, expiration, sending and cancellation. These sit on top of the shared id, state and
 * paging filters of MMobileCaptureSearchCriteria. Every filter declared here is nullable, so an
 * unset filter stays null instead of carrying a default. New instances get page 1 and a page size
 * of 20 from the base constructor.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MMobileCaptureRequestSearchCriteria
	/// </summary>
    [Serializable]
    public class MMobileCaptureRequestSearchCriteria: MMobileCaptureSearchCriteria
    {

		#region Initialize

		/// <summary>
		/// Initialize message
		/// </summary>
		public override void Initialize()
		{
			// This re-runs the base reset, which puts PageNumber back to 1 and PageSize back to
			// 20. The filters declared in this class keep their values.
			base.Initialize();

            InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		#endregion Initialize
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MMobileCaptureRequestSearchCriteria() : base()
		{
            // By the time this runs, the base constructor has already set the paging defaults.
            // This class's own setup adds nothing.
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MMobileCaptureRequestSearchCriteria(MMobileCaptureRequestSearchCriteria toCopy) : base(toCopy)
		{
			// The base copy constructor has copied Id, a new States list and the paging values
			// before this body runs. The fields below are all nullable values or strings, so plain
			// assignment is enough for an independent copy.
			SettingsId = toCopy.SettingsId;
			SettingsLabelContains = toCopy.SettingsLabelContains;
			CodeContains = toCopy.CodeContains;
			EmailContains = toCopy.EmailContains;
			PhoneContains = toCopy.PhoneContains;
			FirstNameContains = toCopy.FirstNameContains;
			NameContains = toCopy.NameContains;
			// Each date filter is a Min/Max pair. Both ends are copied as they are, including
			// null, so a range open on one side stays open on that side in the copy.
			CreationDateMin = toCopy.CreationDateMin;
			CreationDateMax = toCopy.CreationDateMax;
			ExpirationDateMin = toCopy.ExpirationDateMin;
			ExpirationDateMax = toCopy.ExpirationDateMax;
			SendingDateMin = toCopy.SendingDateMin;
			SendingDateMax = toCopy.SendingDateMax;
			CancellationDateMin = toCopy.CancellationDateMin;
			CancellationDateMax = toCopy.CancellationDateMax;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// settingsId
		/// </summary>
		[JsonProperty(PropertyName = "settingsId")]
		public long? SettingsId { get; set; }

		/// <summary>
		/// settingsLabelContains
		/// </summary>
		[JsonProperty(PropertyName = "settingsLabelContains")]
		public string SettingsLabelContains { get; set; }

		/// <summary>
		/// codeContains
		/// </summary>
		[JsonProperty(PropertyName = "codeContains")]
		public string CodeContains { get; set; }

		/// <summary>
		/// emailContains
		/// </summary>
		[JsonProperty(PropertyName = "emailContains")]
		public string EmailContains { get; set; }

		/// <summary>
		/// phoneContains
		/// </summary>
		[JsonProperty(PropertyName = "phoneContains")]
		public string PhoneContains { get; set; }

		/// <summary>
		/// firstNameContains
		/// </summary>
		[JsonProperty(PropertyName = "firstNameContains")]
		public string FirstNameContains { get; set; }

		/// <summary>
		/// nameContains
		/// </summary>
		[JsonProperty(PropertyName = "nameContains")]
		public string NameContains { get; set; }

		/// <summary>
		/// creationDateMin
		/// </summary>
		[JsonProperty(PropertyName = "creationDateMin")]
		public DateTime? CreationDateMin { get; set; }

		/// <summary>
		/// creationDateMax
		/// </summary>
		[JsonProperty(PropertyName = "creationDateMax")]
		public DateTime? CreationDateMax { get; set; }

		/// <summary>
		/// expirationDateMin
		/// </summary>
		[JsonProperty(PropertyName = "expirationDateMin")]
		public DateTime? ExpirationDateMin { get; set; }

		/// <summary>
		/// expirationDateMax
		/// </summary>
		[JsonProperty(PropertyName = "expirationDateMax")]
		public DateTime? ExpirationDateMax { get; set; }

		/// <summary>
		/// sendingDateMin
		/// </summary>
		[JsonProperty(PropertyName = "sendingDateMin")]
		public DateTime? SendingDateMin { get; set; }

		/// <summary>
		/// sendingDateMax
		/// </summary>
		[JsonProperty(PropertyName = "sendingDateMax")]
		public DateTime? SendingDateMax { get; set; }

		/// <summary>
		/// cancellationDateMin
		/// </summary>
		[JsonProperty(PropertyName = "cancellationDateMin")]
		public DateTime? CancellationDateMin { get; set; }

		/// <summary>
		/// cancellationDateMax
		/// </summary>
		[JsonProperty(PropertyName = "cancellationDateMax")]
		public DateTime? CancellationDateMax { get; set; }
		#endregion Properties
	}
}
