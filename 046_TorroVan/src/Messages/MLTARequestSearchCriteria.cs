#pragma warning disable 1591

namespace TorroVan.Messages
{
	using System;

	/// <summary>
	/// Criteria for searching LTA requests.
	/// </summary>
	[Serializable()]
	public class MLTARequestSearchCriteria : MSearchCriteria
	{
		/// <summary>
		/// All storage.
		/// </summary>
		public static readonly string TYPE_STORE = "S";

		/// <summary>
		/// All restore.
		/// </summary>
		public static readonly string TYPE_RESTORE = "R";

		/// <summary>
		/// All checks.
		/// </summary>
		public static readonly string TYPE_CHECK = "C";

		/// <summary>
		/// Equivalent to all possible values of type.
		/// </summary>
		public static readonly string[] ALL_TYPE = { TYPE_STORE, TYPE_RESTORE, TYPE_CHECK };

		/// <summary>
		/// CRDATE corresponds to creationDate.
		/// </summary>
		public static readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE";

		/// <summary>
		/// Equivalent to all possible values of sortColumn.
		/// </summary>
		public static readonly string[] ALL_SORTING_SORTCOLUMN = { SORTING_SORTCOLUMN_CREATION_DATE };

		/// <summary>
		/// Search only LTA requests corresponding to this RDM code.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "object")]
		public MCode Object;

		/// <summary>
		/// Search only LTA request concerning this particular LTA root.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "ltaId")]
		public MLTAID LtaId;

		/// <summary>
		/// Search only LTA request concerning this particular LTA transfer.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "transfer")]
		public MLTATransferID Transfer;

		/// <summary>
		/// Search only LTA requests concerning this kind of operation.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "type")]
		public string Type;

		/// <summary>
		/// Search only LTA requests created after this date.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "minCreationDate")]
		public DateTime? MinCreationDate;

		/// <summary>
		/// Search only LTA requests created before this date.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "maxCreationDate")]
		public DateTime? MaxCreationDate;

		/// <summary>
		/// Search only LTA requests started after this date (in LTA).
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "minStartDate")]
		public DateTime? MinStartDate;

		/// <summary>
		/// Search only LTA requests started before this date (in LTA).
		/// </summary>
		[Newtonsoft.Json.JsonProperty(PropertyName = "maxStartDate")]
		public DateTime? MaxStartDate;

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTARequestSearchCriteria"/> class.
		/// </summary>
		public MLTARequestSearchCriteria() : base()
		{
			// base() runs before this, so the inherited search fields are set before this class's
			// own criteria.
			this.InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MLTARequestSearchCriteria"/> class.
		/// </summary>
		public MLTARequestSearchCriteria(MLTARequestSearchCriteria toCopy) : base(toCopy)
		{
			// Each id is copied through its runtime type's copy constructor; null criteria stay
			// null, so an unset filter remains unset in the copy.
			this.Object = toCopy.Object != null ? (MCode)Activator.CreateInstance(toCopy.Object.GetType(), new object[]{toCopy.Object}) : null;
			this.LtaId = toCopy.LtaId != null ? (MLTAID)Activator.CreateInstance(toCopy.LtaId.GetType(), new object[]{toCopy.LtaId}) : null;
			this.Transfer = toCopy.Transfer != null ? (MLTATransferID)Activator.CreateInstance(toCopy.Transfer.GetType(), new object[]{toCopy.Transfer}) : null;
			// Type is copied as given; nothing here checks it against ALL_TYPE.
			this.Type = toCopy.Type;
			// Each bound is nullable and copied on its own; a copy may hold only a minimum or only
			// a maximum, and nothing here checks that the minimum comes before the maximum.
			this.MinCreationDate = toCopy.MinCreationDate;
			this.MaxCreationDate = toCopy.MaxCreationDate;
			this.MinStartDate = toCopy.MinStartDate;
			this.MaxStartDate = toCopy.MaxStartDate;
		}

		/// <summary>
		/// Initializes all fields to their default values.
		/// </summary>
		public override void Initialize()
		{
			// The base reset runs first, then this class's own, matching the order of
			// construction.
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
