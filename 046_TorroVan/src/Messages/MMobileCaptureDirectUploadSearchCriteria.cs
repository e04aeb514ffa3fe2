#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;

	/// <summary>
	/// Criteria for searching mobile captures.
	/// </summary>
	[Serializable()]
	public class MMobileCaptureDirectUploadSearchCriteria : MMobileCaptureSearchCriteria
	{
		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "codeContains")]
		public string CodeContains;

		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "senderContains")]
		public string SenderContains;

		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "creationDateMin")]
		public DateTime? CreationDateMin;

		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "creationDateMax")]
		public DateTime? CreationDateMax;

		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "updataDateMin")]
		public DateTime? UpdataDateMin;

		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "updateDateMax")]
		public DateTime? UpdateDateMax;

		/// <summary>
		/// unknown
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "unitsContains")]
		public long? UnitsContains;

		/// <summary>
		/// Initializes a new instance of the <see cref="MMobileCaptureDirectUploadSearchCriteria"/> class.
		/// </summary>
		public MMobileCaptureDirectUploadSearchCriteria() : base()
		{
			// base() runs first, so the inherited criteria are set before this class's own
			// filters.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MMobileCaptureDirectUploadSearchCriteria"/> class.
		/// </summary>
		public MMobileCaptureDirectUploadSearchCriteria(MMobileCaptureDirectUploadSearchCriteria toCopy) : base(toCopy)
		{
			// The text filters are copied as given; null means no filter on that field.
			this.CodeContains = toCopy.CodeContains;
			this.SenderContains = toCopy.SenderContains;
			// Each date bound is copied on its own; nothing here checks that a minimum comes
			// before its maximum.
			this.CreationDateMin = toCopy.CreationDateMin;
			this.CreationDateMax = toCopy.CreationDateMax;
			// The JSON name matches the field spelling, "updataDateMin", so renaming either one
			// changes the wire contract.
			this.UpdataDateMin = toCopy.UpdataDateMin;
			this.UpdateDateMax = toCopy.UpdateDateMax;
			// UnitsContains is nullable; null means no unit filter.
			this.UnitsContains = toCopy.UnitsContains;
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
