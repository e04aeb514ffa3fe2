/*
 * Carries one directly uploaded mobile capture as a JSON message: an id, a code, a sender, creator
 * contact fields, timestamps, a status and a list of uploaded units, plus the ServerUrl it
 * inherits from MMobileCaptureDirectUploadFullInfo. Each property is mapped to a camelCase JSON
 * key by its JsonProperty attribute. The default constructor runs the base constructor first and
 * then this class's own empty setup. The copy constructor copies every field from the source
 * instead.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MMobileCaptureDirectUpload
	/// </summary>
    [Serializable]
    public class MMobileCaptureDirectUpload: MMobileCaptureDirectUploadFullInfo
    {

		#region Initialize

		/// <summary>
		/// Initialize message
		/// </summary>
		public override void Initialize()
		{
			// The base reset runs first, so inherited state is ready before any setup specific to
			// this class would run.
			base.Initialize();

            InitializeSpecificFields();
		}

		/// <summary>
		/// This method is private, so it is a separate method from the base class's method of the
		/// same name, and each level runs only its own setup. It sets nothing yet.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		#endregion Initialize
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MMobileCaptureDirectUpload() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MMobileCaptureDirectUpload(MMobileCaptureDirectUpload toCopy) : base(toCopy)
		{
			// ServerUrl has already been copied by base(toCopy) before these assignments run.
			Id = toCopy.Id;
			Code = toCopy.Code;
			Sender = toCopy.Sender;
			// This builds a new list, so adding or removing units on the copy leaves the source's
			// list untouched, but both lists point at the same unit objects. The source's Units
			// must not be null, because the List constructor throws on a null collection.
			Units = new List<MMobileCaptureUploadedUnit>(toCopy.Units);
			CreationDate = toCopy.CreationDate;
			UpdateDate = toCopy.UpdateDate;
			CreationUser = toCopy.CreationUser;
			CreationUserPhone = toCopy.CreationUserPhone;
			CreationUserMobile = toCopy.CreationUserMobile;
			CreationUserEmail = toCopy.CreationUserEmail;
            Status = toCopy.Status;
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
		/// sender
		/// </summary>
		[JsonProperty(PropertyName = "sender")]
		public string Sender { get; set; }

		/// <summary>
		/// units List
		/// </summary>
		[JsonProperty(PropertyName = "units")]
		public IList<MMobileCaptureUploadedUnit> Units { get; set; } = new List<MMobileCaptureUploadedUnit>();


		/// <summary>
		/// creationDate
		/// </summary>
		[JsonProperty(PropertyName = "creationDate")]
		public DateTime? CreationDate { get; set; }

		/// <summary>
		/// updateDate
		/// </summary>
		[JsonProperty(PropertyName = "updateDate")]
		public DateTime? UpdateDate { get; set; }

		/// <summary>
		/// creationUser
		/// </summary>
		[JsonProperty(PropertyName = "creationUser")]
		public string CreationUser { get; set; }

		/// <summary>
		/// creationUserPhone
		/// </summary>
		[JsonProperty(PropertyName = "creationUserPhone")]
		public string CreationUserPhone { get; set; }

		/// <summary>
		/// creationUserMobile
		/// </summary>
		[JsonProperty(PropertyName = "creationUserMobile")]
		public string CreationUserMobile { get; set; }

		/// <summary>
		/// creationUserEmail
		/// </summary>
		[JsonProperty(PropertyName = "creationUserEmail")]
		public string CreationUserEmail { get; set; }

		/// <summary>
		/// status
		/// </summary>
		[JsonProperty(PropertyName = "status")]
		public EMobileCaptureUploadStatus? Status { get; set; }
		#endregion Properties
	}
}
