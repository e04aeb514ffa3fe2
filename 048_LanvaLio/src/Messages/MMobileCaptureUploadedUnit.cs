/*
 * Represents one uploaded unit: an optional id, the unit settings it refers to, and its documents,
 * each of which holds pages. Both MMobileCaptureDirectUpload and MMobileCaptureResponse carry
 * lists of these units.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MMobileCaptureUploadedUnit
	/// </summary>
    [Serializable]
    public class MMobileCaptureUploadedUnit: IMessage
    {

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MMobileCaptureUploadedUnit() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MMobileCaptureUploadedUnit(MMobileCaptureUploadedUnit toCopy)
		{
			Id = toCopy.Id;
			UnitSettingsId = toCopy.UnitSettingsId;
			// Only the outer list is new. The documents, and the pages inside them, stay shared
			// with the source. The source list must not be null.
			Documents = new List<MMobileCaptureUploadedDocument>(toCopy.Documents);
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// id
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public long? Id { get; set; }

		/// <summary>
		/// unitSettingsId
		/// </summary>
		[JsonProperty(PropertyName = "unitSettingsId")]
		public long? UnitSettingsId { get; set; }

		/// <summary>
		/// documents List
		/// </summary>
		[JsonProperty(PropertyName = "documents")]
		public IList<MMobileCaptureUploadedDocument> Documents { get; set; } = new List<MMobileCaptureUploadedDocument>();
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
		/// This method is empty, so Documents starts empty from its initializer.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		#endregion Initialize
	}
}
