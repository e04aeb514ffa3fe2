#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Mobile capture direct upload. This object is return by search query.
	/// </summary>
	[Serializable()]
	public class MMobileCaptureDirectUpload : MMobileCaptureDirectUploadFullInfo
	{
		/// <summary>
		/// unknown
		/// </summary>
		public static readonly string STATUS_UPLOADED = "UPLOADED";

		/// <summary>
		/// unknown
		/// </summary>
		public static readonly string STATUS_IMPORTED = "IMPORTED";

		/// <summary>
		/// unknown
		/// </summary>
		public static readonly string STATUS_PROCESSED = "PROCESSED";

		/// <summary>
		/// unknown
		/// </summary>
		public static readonly string STATUS_ERROR = "ERROR";

		/// <summary>
		/// Equivalent to all possible values of status.
		/// </summary>
		public static readonly string[] ALL_STATUS = { STATUS_UPLOADED, STATUS_IMPORTED, STATUS_PROCESSED, STATUS_ERROR };

		/// <summary>
		/// System unique identifier. Must be use as primary key.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "id")]
		public long? Id;

		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "code")]
		public string Code;

		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "sender")]
		public string Sender;

		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "creationDate")]
		public DateTime? CreationDate;

		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "updateDate")]
		public DateTime? UpdateDate;

		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "creationUser")]
		public string CreationUser;

		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "creationUserPhone")]
		public string CreationUserPhone;

		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "creationUserMobile")]
		public string CreationUserMobile;

		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "creationUserEmail")]
		public string CreationUserEmail;

		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "status")]
		public string Status;

		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "units")]
		public IList<MMobileCaptureUploadedUnit> Units = new List<MMobileCaptureUploadedUnit>();

		/// <summary>
		/// Initializes a new instance of the <see cref="MMobileCaptureDirectUpload"/> class.
		/// </summary>
		public MMobileCaptureDirectUpload() : base()
		{
			// base() runs first, so ServerUrl is handled before this class's fields, and Units
			// starts empty.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MMobileCaptureDirectUpload"/> class.
		/// </summary>
		public MMobileCaptureDirectUpload(MMobileCaptureDirectUpload toCopy) : base(toCopy)
		{
			// Id is nullable; null stays null.
			this.Id = toCopy.Id;
			this.Code = toCopy.Code;
			this.Sender = toCopy.Sender;
			// This is a new list of the same unit objects, so editing a unit changes both copies;
			// a null Units in the source throws.
			this.Units = new List<MMobileCaptureUploadedUnit>(toCopy.Units);
			this.CreationDate = toCopy.CreationDate;
			this.UpdateDate = toCopy.UpdateDate;
			this.CreationUser = toCopy.CreationUser;
			this.CreationUserPhone = toCopy.CreationUserPhone;
			this.CreationUserMobile = toCopy.CreationUserMobile;
			this.CreationUserEmail = toCopy.CreationUserEmail;
			// Status is copied as given; nothing here checks it against ALL_STATUS.
			this.Status = toCopy.Status;
		}

		/// <summary>
		/// Initializes all fields to their default values.
		/// </summary>
		public override void Initialize()
		{
			// The base reset runs before this class's own, matching the order of construction.
			base.Initialize();
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes the specific fields to their default values. Must be used only internally by constructor.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
