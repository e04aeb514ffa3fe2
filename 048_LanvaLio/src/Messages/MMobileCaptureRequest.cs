using Newtonsoft.Json;
using System;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MMobileCaptureRequest
	/// </summary>
    [Serializable]
    public class MMobileCaptureRequest: IMessage
    {

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MMobileCaptureRequest() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MMobileCaptureRequest(MMobileCaptureRequest toCopy)
		{
			// A null Id is kept as null, and Status stays null when unset.
			Id = toCopy.Id;
			Code = toCopy.Code;
			// UnitSettingsId is a non-nullable long, so it always serializes, as 0 when unset.
			UnitSettingsId = toCopy.UnitSettingsId;
			FirstName = toCopy.FirstName;
			Name = toCopy.Name;
			Gender = toCopy.Gender;
			Email = toCopy.Email;
			Phone = toCopy.Phone;
            Status = toCopy.Status;
            // Language is non-nullable, unlike Status, so it always serializes, falling back to
            // the enum's zero value when never set.
            Language = toCopy.Language;
            // ExternalData is copied as an opaque string; this class never reads or parses it.
            ExternalData = toCopy.ExternalData;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// id
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public long? Id { get; set; }

		/// <summary>
		/// code
		/// </summary>
		[JsonProperty(PropertyName = "code")]
		public string Code { get; set; }

		/// <summary>
		/// unitSettingsId
		/// </summary>
		[JsonProperty(PropertyName = "unitSettingsId")]
		public long UnitSettingsId { get; set; }

		/// <summary>
		/// firstName
		/// </summary>
		[JsonProperty(PropertyName = "firstName")]
		public string FirstName { get; set; }

		/// <summary>
		/// name
		/// </summary>
		[JsonProperty(PropertyName = "name")]
		public string Name { get; set; }

		/// <summary>
		/// gender
		/// </summary>
		[JsonProperty(PropertyName = "gender")]
		public string Gender { get; set; }

		/// <summary>
		/// email
		/// </summary>
		[JsonProperty(PropertyName = "email")]
		public string Email { get; set; }

		/// <summary>
		/// phone
		/// </summary>
		[JsonProperty(PropertyName = "phone")]
		public string Phone { get; set; }

		/// <summary>
		/// status
		/// </summary>
		[JsonProperty(PropertyName = "status")]
		public EMobileCaptureRequestStatus? Status { get; set; }

		/// <summary>
		/// language
		/// </summary>
		[JsonProperty(PropertyName = "language")]
		public ELanguage Language { get; set; }

		/// <summary>
		/// externalData
		/// </summary>
		[JsonProperty(PropertyName = "externalData")]
		public string ExternalData { get; set; }
		#endregion Properties

		#region Initialize

		/// <summary>
		/// Initialize message
		/// </summary>
		public virtual void Initialize()
		{
            InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		#endregion Initialize
	}
}
