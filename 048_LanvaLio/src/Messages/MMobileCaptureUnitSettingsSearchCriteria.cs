/*
 * Search filter for unit settings. It adds a label substring and an optional deleted flag to the
 * shared filters of MMobileCaptureSearchCriteria, matching the document settings criteria field
 * for field. New instances get page 1 and a page size of 20 from the base constructor.
 */
using Newtonsoft.Json;
using System;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MMobileCaptureUnitSettingsSearchCriteria
	/// </summary>
    [Serializable]
    public class MMobileCaptureUnitSettingsSearchCriteria: MMobileCaptureSearchCriteria
    {

		#region Initialize

		/// <summary>
		/// Initialize message
		/// </summary>
		public override void Initialize()
		{
			// This resets only the inherited paging values; LabelContaining and IsDeleted keep
			// whatever they held.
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
		public MMobileCaptureUnitSettingsSearchCriteria() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MMobileCaptureUnitSettingsSearchCriteria(MMobileCaptureUnitSettingsSearchCriteria toCopy) : base(toCopy)
		{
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
