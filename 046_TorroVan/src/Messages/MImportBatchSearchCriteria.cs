namespace TorroVan.Messages
{
	using TorroVan.JsonAttributes;
	using TorroVan.LowLevel;
	using Newtonsoft.Json;
	using System;

	/// <summary>
	/// Batch search filter. A null ProcessingCount means that criterion is left unset, unlike 0.
	/// </summary>
	[Serializable]
	public class MImportBatchSearchCriteria : MSearchCriteria
	{
		[JsonProperty(PropertyName = "job")]
		public MCode Job;
		[JsonProperty(PropertyName = "processingCount")]
		public int? ProcessingCount;
		[JsonProperty(PropertyName = "pathContaining")]
		public string PathContaining;

		public MImportBatchSearchCriteria()
		{
			InitializeSpecificFields();
		}

		public MImportBatchSearchCriteria(MImportBatchSearchCriteria toCopy) : base(toCopy)
		{
			Job = toCopy.Job == null ? null : (MCode) Activator.CreateInstance(toCopy.Job.GetType(),toCopy.Job);
			ProcessingCount = toCopy.ProcessingCount;
			PathContaining = toCopy.PathContaining;
		}

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		public static readonly string SORTING_SORTCOLUMN_ID = "ID";
		public static readonly string SORTING_SORTCOLUMN_PATH = "PATH";
		public static readonly string SORTING_SORTCOLUMN_STATE = "STATE";
		public static readonly string SORTING_SORTCOLUMN_PROC_COUNT = "PROC_COUNT";
		/// <summary>
		/// Column names accepted for sorting batch search results.
		/// </summary>
		public static readonly string[] ALL_SORTING_SORTCOLUMN = {SORTING_SORTCOLUMN_ID,SORTING_SORTCOLUMN_PATH,SORTING_SORTCOLUMN_STATE,SORTING_SORTCOLUMN_PROC_COUNT};
	}
}
