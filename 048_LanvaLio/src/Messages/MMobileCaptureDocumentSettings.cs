/*
 * Describes one document settings entry for mobile capture: a label, three optional flags named
 * for client OCR, binarization and deletion, and a list of per-language presentation entries.
 * Because the flags are nullable, a JSON message can leave a flag out, which is different from
 * sending false.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MMobileCaptureDocumentSettings
	/// </summary>
    [Serializable]
    public class MMobileCaptureDocumentSettings: IMessage
    {

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MMobileCaptureDocumentSettings() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MMobileCaptureDocumentSettings(MMobileCaptureDocumentSettings toCopy)
		{
			Id = toCopy.Id;
			Label = toCopy.Label;
			OcrByClient = toCopy.OcrByClient;
			Binarization = toCopy.Binarization;
			IsDeleted = toCopy.IsDeleted;
			// The copy gets a new list that holds the same presentation objects. Adding or
			// removing entries on either side is independent, but a change made to an entry shows
			// in both. A null PresentationSettings on the source makes the List constructor throw.
			PresentationSettings = new List<MMobileCaptureDocumentPresentationSettings>(toCopy.PresentationSettings);
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// id
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public long Id { get; set; }

		/// <summary>
		/// label
		/// </summary>
		[JsonProperty(PropertyName = "label")]
		public string Label { get; set; }

		/// <summary>
		/// ocrByClient
		/// </summary>
		[JsonProperty(PropertyName = "ocrByClient")]
		public bool? OcrByClient { get; set; }

		/// <summary>
		/// binarization
		/// </summary>
		[JsonProperty(PropertyName = "binarization")]
		public bool? Binarization { get; set; }

		/// <summary>
		/// isDeleted
		/// </summary>
		[JsonProperty(PropertyName = "isDeleted")]
		public bool? IsDeleted { get; set; }

		/// <summary>
		/// presentationSettings List
		/// </summary>
		[JsonProperty(PropertyName = "presentationSettings")]
		public IList<MMobileCaptureDocumentPresentationSettings> PresentationSettings { get; set; } = new List<MMobileCaptureDocumentPresentationSettings>();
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
		/// This method is empty, and neither the constructor nor Initialize sets a default, so the
		/// three flags start as null.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		#endregion Initialize
	}
}
