/*
 * Search filter for document settings. It adds a label substring and an optional deleted flag to
 * the id, state and paging filters of MMobileCaptureSearchCriteria. New instances start on page 1
 * with a page size of 20 from the base constructor.
 */
using Newtonsoft.Json;
using System;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MMobileCaptureDocumentSettingsSearchCriteria
	/// </summary>
    [Serializable]
    public class MMobileCaptureDocumentSettingsSearchCriteria: MMobileCaptureSearchCriteria
    {

		#region Initialize

		/// <summary>
		/// Initialize message
		/// </summary>
		public override void Initialize()
		{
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
		public MMobileCaptureDocumentSettingsSearchCriteria() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MMobileCaptureDocumentSettingsSearchCriteria(MMobileCaptureDocumentSettingsSearchCriteria toCopy) : base(toCopy)
		{
			// Paging, Id and States come from base(toCopy). A null IsDeleted is copied as null
			// rather than becoming false.
			LabelContaining = toCopy.LabelContaining;
			IsDeleted = toCopy.IsDeleted;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// labelContaining
		/// </summary>
		[JsonProperty(PropertyName = "labelContaining")]
		public string LabelContaining { get; set; }

		/// <summary>
		/// isDeleted
		/// </summary>
		[JsonProperty(PropertyName = "isDeleted")]
		public bool? IsDeleted { get; set; }
		#endregion Properties
	}
}
