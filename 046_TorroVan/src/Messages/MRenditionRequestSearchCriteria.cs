/*
 * Extends the shared search criteria with rendition-request filters: object and version codes, a
 * type string and optional lower and upper bounds for priority, creation date and start date.
 * Nothing here is defaulted, so every filter starts null. The copy constructor lets
 * MSearchCriteria copy its part before copying these fields.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]

	public class MRenditionRequestSearchCriteria : MSearchCriteria
	{
		public MRenditionRequestSearchCriteria()
		{
			InitializeSpecificFields();
		}
		public MRenditionRequestSearchCriteria(MRenditionRequestSearchCriteria toCopy) : base(toCopy)
		{
            Object = toCopy.Object != null ? (MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
            Version = toCopy.Version != null ? (MCode)Activator.CreateInstance(toCopy.Version.GetType(), toCopy.Version) : null;
            Type = toCopy.Type;
            MinPriority = toCopy.MinPriority;
            MaxPriority = toCopy.MaxPriority;
            MinCreationDate = toCopy.MinCreationDate;
            MaxCreationDate = toCopy.MaxCreationDate;
            MinStartDate = toCopy.MinStartDate;
            MaxStartDate = toCopy.MaxStartDate;
		}

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
		/// <summary>
		/// Same strings as the type constants on MRenditionRequestData, so a Type from a request
		/// equals the constant of the same name here.
		/// </summary>
		public static readonly string TYPE_PDF = "P";
		public static readonly string TYPE_THUMBNAILS = "T";
		public static readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE";
		public static readonly string SORTING_SORTCOLUMN_PRIORITY = "PRIORITY";

		public static readonly string[] ALL_TYPE = { TYPE_PDF, TYPE_THUMBNAILS };
		/// <summary>
		/// Lists the two sort-column strings defined here; no field declared in this class holds a
		/// sort column.
		/// </summary>
		public static readonly string[] ALL_SORTING_SORTCOLUMN = { SORTING_SORTCOLUMN_CREATION_DATE, SORTING_SORTCOLUMN_PRIORITY };

		[JsonProperty(PropertyName = "object")]
		public MCode Object;

		[JsonProperty(PropertyName = "version")]
		public MCode Version;

		[JsonProperty(PropertyName = "type")]
		public string Type;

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

		[JsonProperty(PropertyName = "minStartDate")]
		public DateTime? MinStartDate;

		[JsonProperty(PropertyName = "maxStartDate")]
		public DateTime? MaxStartDate;
	}
}
