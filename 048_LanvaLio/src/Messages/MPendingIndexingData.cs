using System;
using Newtonsoft.Json;
using LanvaLio;
using LanvaLio.Messages;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Holds the information about a pending indexing.
	/// </summary>
	[Serializable]
	public  class MPendingIndexingData : IMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MPendingIndexingData" /> class.
		/// </summary>
		public MPendingIndexingData()
		{
			// There are no defaults, so the codes start as null and Priority starts at 0.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MPendingIndexingData" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MPendingIndexingData(MPendingIndexingData toCopy)
		{
			// Each MCode is copied as its own runtime type through that type's copy constructor. A
			// null value stays null.
			Object = toCopy.Object == null ? null : (MCode) Activator.CreateInstance(toCopy.Object.GetType(), new object[] { toCopy.Object });
			Version = toCopy.Version == null ? null : (MCode) Activator.CreateInstance(toCopy.Version.GetType(), new object[] { toCopy.Version });
			Rendition = toCopy.Rendition == null ? null : (MCode) Activator.CreateInstance(toCopy.Rendition.GetType(), new object[] { toCopy.Rendition });
			// Priority is a non-nullable int, so a copy always carries a number, 0 if it was never
			// set.
			Priority = toCopy.Priority;
		}

        /// <summary>
        /// The object where the indexing belongs to
        /// </summary>
        [JsonProperty(PropertyName="object")]
        public MCode Object { get; set; }

        /// <summary>
        /// The version where the indexing belongs to
        /// </summary>
        [JsonProperty(PropertyName="version")]
        public MCode Version { get; set; }

        /// <summary>
        /// The rendition where the indexing belongs to
        /// </summary>
        [JsonProperty(PropertyName="rendition")]
        public MCode Rendition { get; set; }

        /// <summary>
        /// How urgent is this pending indexing. Higher = more urgent, lower = less urgent
        /// </summary>
        [JsonProperty(PropertyName="priority")]
        public int Priority { get; set; }

        #region private value properties
        #endregion private value properties

	    #region inner classes
	    #endregion inner classes

        #region IMessage Members

        /// <summary>
        /// Reset the instance to standard values
        /// </summary>
        public virtual void Initialize()
		{
			// Resets nothing. Derived classes call this method before their own reset.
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
