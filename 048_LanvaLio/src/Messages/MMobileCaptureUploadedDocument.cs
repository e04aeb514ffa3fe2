/*
 * Represents one captured document inside an uploaded unit: an optional id, the document settings
 * it refers to, a MIME type and its list of pages. It is the middle level of the nesting that goes
 * from unit to document to page.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MMobileCaptureUploadedDocument
	/// </summary>
    [Serializable]
    public class MMobileCaptureUploadedDocument: IMessage
    {

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MMobileCaptureUploadedDocument() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MMobileCaptureUploadedDocument(MMobileCaptureUploadedDocument toCopy)
		{
			Id = toCopy.Id;
			DocumentSettingsId = toCopy.DocumentSettingsId;
			MimeType = toCopy.MimeType;
			// The page list is copied but the pages are not, so the copy and the source share page
			// objects. A null Pages on the source makes the List constructor throw.
			Pages = new List<MMobileCaptureUploadedPage>(toCopy.Pages);
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// id
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public long? Id { get; set; }

		/// <summary>
		/// documentSettingsId
		/// </summary>
		[JsonProperty(PropertyName = "documentSettingsId")]
		public long? DocumentSettingsId { get; set; }

		/// <summary>
		/// mimeType
		/// </summary>
		[JsonProperty(PropertyName = "mimeType")]
		public string MimeType { get; set; }

		/// <summary>
		/// pages List
		/// </summary>
		[JsonProperty(PropertyName = "pages")]
		public IList<MMobileCaptureUploadedPage> Pages { get; set; } = new List<MMobileCaptureUploadedPage>();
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
		/// This method is empty, so Pages starts as the empty list from its initializer.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		#endregion Initialize
	}
}
