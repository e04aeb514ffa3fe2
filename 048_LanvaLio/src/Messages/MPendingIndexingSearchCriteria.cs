using System;
using Newtonsoft.Json;
using LanvaLio;
using LanvaLio.Enums;
using LanvaLio.Messages;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message object that holds search criteria for pendingindexings
	/// </summary>
	[Serializable]
	public class MPendingIndexingSearchCriteria : MSearchCriteria
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MPendingIndexingSearchCriteria" /> class.
		/// </summary>
		public MPendingIndexingSearchCriteria()
		{
			// Adds nothing to the defaults set by the MSearchCriteria constructor.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MPendingIndexingSearchCriteria" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MPendingIndexingSearchCriteria(MPendingIndexingSearchCriteria toCopy)
        :base(toCopy)
		{
			// The MSearchCriteria fields are copied by base(toCopy). Only the fields of this class
			// are copied here, and each MCode becomes a new instance of its runtime type.
			Object = toCopy.Object == null ? null : (MCode) Activator.CreateInstance(toCopy.Object.GetType(), new object[] { toCopy.Object });
			Version = toCopy.Version == null ? null : (MCode) Activator.CreateInstance(toCopy.Version.GetType(), new object[] { toCopy.Version });
			Rendition = toCopy.Rendition == null ? null : (MCode) Activator.CreateInstance(toCopy.Rendition.GetType(), new object[] { toCopy.Rendition });
			// The bounds are nullable. Null means no bound, and the copy keeps it null.
			MinPriority = toCopy.MinPriority;
			MaxPriority = toCopy.MaxPriority;
			MinCreationDate = toCopy.MinCreationDate;
			MaxCreationDate = toCopy.MaxCreationDate;
			MinStartDate = toCopy.MinStartDate;
			MaxStartDate = toCopy.MaxStartDate;
		}

        /// <summary>
        /// The object where the indexings belong to
        /// </summary>
        [JsonProperty(PropertyName="object")]
        public MCode Object { get; set; }

        /// <summary>
        /// The version where the indexings belong to
        /// </summary>
        [JsonProperty(PropertyName="version")]
        public MCode Version { get; set; }

        /// <summary>
        /// The rendition where the indexings belong to
        /// </summary>
        [JsonProperty(PropertyName="rendition")]
        public MCode Rendition { get; set; }

        /// <summary>
        /// Filter by minimum priority
        /// </summary>
        [JsonProperty(PropertyName="minPriority")]
        public int? MinPriority { get; set; }

        /// <summary>
        /// Filter by maximum priority
        /// </summary>
        [JsonProperty(PropertyName="maxPriority")]
        public int? MaxPriority { get; set; }

        /// <summary>
        /// Filter by minimum creation date
        /// </summary>
        [JsonProperty(PropertyName="minCreationDate")]
        public DateTime? MinCreationDate { get; set; }

        /// <summary>
        /// Filter by maximum creation date
        /// </summary>
        [JsonProperty(PropertyName="maxCreationDate")]
        public DateTime? MaxCreationDate { get; set; }

        /// <summary>
        /// Filter by minimum start date
        /// </summary>
        [JsonProperty(PropertyName="minStartDate")]
        public DateTime? MinStartDate { get; set; }

        /// <summary>
        /// Filter by maximum start date
        /// </summary>
        [JsonProperty(PropertyName="maxStartDate")]
        public DateTime? MaxStartDate { get; set; }

        #region private value properties
        #endregion private value properties

	    #region inner classes
	    #endregion inner classes

		#region constants
		/// <summary>
		/// Defines the standard sorting columns.
		/// To sort by specific criteria just pass the following
		/// constants to the 'SortBy' property:
		///
		/// SORTING_CREATION_DATE = "CRDATE"
        /// SORTING_PRIORITY = "PRIORITY"
		/// </summary>
		public static class SortingSortColumn
		{
			/// <summary>
			/// Sort by creation date
			/// </summary>
			public const string CreationDate = "CRDATE";

			/// <summary>
			/// Sort by priority
			/// </summary>
			public const string Priority = "PRIORITY";
        }
		#endregion constants

		#region IMessage Members

		/// <summary>
		/// Reset the instance to standard values
		/// </summary>
		public override void Initialize()
		{
			// Only the MSearchCriteria defaults apply. This class resets none of its filters.
			base.Initialize();
			InitializeSpecificFields();
		}

		/// <summary>
		/// Which fields must be set to default values?
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		#endregion IMessage Members
    }
}
