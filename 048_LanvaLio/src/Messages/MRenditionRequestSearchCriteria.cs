using System;
using Newtonsoft.Json;
using LanvaLio;
using LanvaLio.Enums;
using LanvaLio.Messages;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message object that holds search criteria for renditionrequests
	/// </summary>
	[Serializable]
	public class MRenditionRequestSearchCriteria : MSearchCriteria
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionRequestSearchCriteria" /> class.
		/// </summary>
		public MRenditionRequestSearchCriteria()
		{
			// Only the MSearchCriteria constructor defaults apply.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionRequestSearchCriteria" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MRenditionRequestSearchCriteria(MRenditionRequestSearchCriteria toCopy)
        :base(toCopy)
		{
			// The base fields come from base(toCopy). Each MCode becomes a new instance of its
			// runtime type, and a null value stays null.
			Object = toCopy.Object == null ? null : (MCode) Activator.CreateInstance(toCopy.Object.GetType(), new object[] { toCopy.Object });
			Version = toCopy.Version == null ? null : (MCode) Activator.CreateInstance(toCopy.Version.GetType(), new object[] { toCopy.Version });
			// Type is nullable here, unlike in MRenditionRequestData, so null means no filter on
			// type.
			Type = toCopy.Type;
			// Null bounds mean no bound, and a null value is copied as null.
			MinPriority = toCopy.MinPriority;
			MaxPriority = toCopy.MaxPriority;
			MinCreationDate = toCopy.MinCreationDate;
			MaxCreationDate = toCopy.MaxCreationDate;
			MinStartDate = toCopy.MinStartDate;
			MaxStartDate = toCopy.MaxStartDate;
		}

        /// <summary>
        /// The object where the renditions belong to
        /// </summary>
        [JsonProperty(PropertyName="object")]
        public MCode Object { get; set; }

        /// <summary>
        /// The version where the renditions belong to
        /// </summary>
        [JsonProperty(PropertyName="version")]
        public MCode Version { get; set; }

        /// <summary>
        /// Filter by type of rendition requests
        /// </summary>
        [JsonProperty(PropertyName="type")]
        public ERenditionRequestType? Type { get; set; }

        /// <summary>
        /// Filter by minimum priority
        /// </summary>
        [JsonProperty(PropertyName="minPriority")]
        public Int32? MinPriority { get; set; }

        /// <summary>
        /// Filter by maximum priority
        /// </summary>
        [JsonProperty(PropertyName="maxPriority")]
        public Int32? MaxPriority { get; set; }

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
			// Only the MSearchCriteria reset applies. None of the filters of this class are
			// cleared.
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
