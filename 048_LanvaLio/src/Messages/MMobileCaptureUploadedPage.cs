/*
 * Represents one page of an uploaded document, pairing a page number with an uploaded file
 * identifier held as a string. It is the innermost level below unit and document.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MMobileCaptureUploadedPage
	/// </summary>
    [Serializable]
    public class MMobileCaptureUploadedPage: IMessage
    {

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MMobileCaptureUploadedPage() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MMobileCaptureUploadedPage(MMobileCaptureUploadedPage toCopy)
		{
			// All three fields are nullable values or strings, so assigning them gives a copy that
			// shares no mutable state with the source.
			Id = toCopy.Id;
			UploadedFileId = toCopy.UploadedFileId;
			PageNumber = toCopy.PageNumber;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// id
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public long? Id { get; set; }

		/// <summary>
		/// uploadedFileId
		/// </summary>
		[JsonProperty(PropertyName = "uploadedFileId")]
		public string UploadedFileId { get; set; }

		/// <summary>
		/// pageNumber
		/// </summary>
		[JsonProperty(PropertyName = "pageNumber")]
		public int? PageNumber { get; set; }
		#endregion Properties

		#region Initialize

		/// <summary>
		/// Initialize message
		/// </summary>
		public virtual void Initialize()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// This method is empty, so PageNumber stays null until it is set.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		#endregion Initialize
	}
}
