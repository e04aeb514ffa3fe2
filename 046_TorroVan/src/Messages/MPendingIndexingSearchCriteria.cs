/*
 * Adds indexing-job filters to the shared search criteria: an object code plus optional lower and
 * upper bounds for priority and creation date. Initialize runs the base reset before this class's
 * own, which sets nothing, and the copy constructor lets MSearchCriteria copy its fields before
 * copying these.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]

	public class MPendingIndexingSearchCriteria : MSearchCriteria
	{
		public MPendingIndexingSearchCriteria()
		{
			InitializeSpecificFields();
		}
		public MPendingIndexingSearchCriteria(MPendingIndexingSearchCriteria toCopy) : base(toCopy)
		{
            Object = toCopy.Object != null ? (MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
            MinPriority = toCopy.MinPriority;
            MaxPriority = toCopy.MaxPriority;
            MinCreationDate = toCopy.MinCreationDate;
            MaxCreationDate = toCopy.MaxCreationDate;
		}

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
		public static readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE";
		public static readonly string SORTING_SORTCOLUMN_PRIORITY = "PRIORITY";

		/// <summary>
		/// Collects the two sort-column strings defined for this criteria type; no field declared
		/// here stores a chosen column.
		/// </summary>
		public static readonly string[] ALL_SORTING_SORTCOLUMN = { SORTING_SORTCOLUMN_CREATION_DATE, SORTING_SORTCOLUMN_PRIORITY };

		[JsonProperty(PropertyName = "object")]
		public MCode Object;

		/// <summary>
		/// Null means this bound was not given; each bound is copied as is.
		/// </summary>
		[JsonProperty(PropertyName = "minPriority")]
		public int? MinPriority;

		[JsonProperty(PropertyName = "maxPriority")]
		public int? MaxPriority;

		[JsonProperty(PropertyName = "minCreationDate")]
		public DateTime? MinCreationDate;

		[JsonProperty(PropertyName = "maxCreationDate")]
		public DateTime? MaxCreationDate;
	}
}
