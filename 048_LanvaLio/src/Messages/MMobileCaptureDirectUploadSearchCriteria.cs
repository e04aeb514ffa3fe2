/*
 * Search filter for direct uploads. It adds substring filters on code and sender, min/max bounds
 * on creation and update dates, and a unit id filter to the shared id, state and paging filters of
 * MMobileCaptureSearchCriteria. A new instance starts on page 1 with a page size of 20, because
 * the base constructor sets those values; this class adds no defaults of its own.
 */
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MMobileCaptureDirectUploadSearchCriteria
	/// </summary>
    [Serializable]
    public class MMobileCaptureDirectUploadSearchCriteria: MMobileCaptureSearchCriteria
    {

		#region Initialize

		/// <summary>
		/// Initialize message
		/// </summary>
		public override void Initialize()
		{
			// Calling Initialize puts PageNumber back to 1 and PageSize back to 20 through the
			// base class, but it leaves the filters declared here unchanged.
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
		public MMobileCaptureDirectUploadSearchCriteria() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MMobileCaptureDirectUploadSearchCriteria(MMobileCaptureDirectUploadSearchCriteria toCopy) : base(toCopy)
		{
			// The base copy constructor has already copied Id, a new States list, PageNumber and
			// PageSize, so only the filters declared in this class are copied here.
			CodeContains = toCopy.CodeContains;
			SenderContains = toCopy.SenderContains;
			CreationDateMin = toCopy.CreationDateMin;
			CreationDateMax = toCopy.CreationDateMax;
			UpdataDateMin = toCopy.UpdataDateMin;
			UpdateDateMax = toCopy.UpdateDateMax;
			UnitsContains = toCopy.UnitsContains;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// codeContains
		/// </summary>
		[JsonProperty(PropertyName = "codeContains")]
		public string CodeContains { get; set; }

		/// <summary>
		/// senderContains
		/// </summary>
		[JsonProperty(PropertyName = "senderContains")]
		public string SenderContains { get; set; }

		/// <summary>
		/// creationDateMin
		/// </summary>
		[JsonProperty(PropertyName = "creationDateMin")]
		public DateTime? CreationDateMin { get; set; }

		/// <summary>
		/// creationDateMax
		/// </summary>
		[JsonProperty(PropertyName = "creationDateMax")]
		public DateTime? CreationDateMax { get; set; }

		/// <summary>
		/// updataDateMin
		/// </summary>
		[JsonProperty(PropertyName = "updataDateMin")]
		public DateTime? UpdataDateMin { get; set; }

		/// <summary>
		/// updateDateMax
		/// </summary>
		[JsonProperty(PropertyName = "updateDateMax")]
		public DateTime? UpdateDateMax { get; set; }

		/// <summary>
		/// unitsContains
		/// </summary>
		[JsonProperty(PropertyName = "unitsContains")]
		public long? UnitsContains { get; set; }
		#endregion Properties
	}
}
