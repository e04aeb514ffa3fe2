using System;
using Newtonsoft.Json;
using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// A rendition request
	/// </summary>
	[Serializable]
	public class MRenditionRequestData : IMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionRequestData" /> class.
		/// </summary>
		public MRenditionRequestData()
		{
			// A new instance starts with Replace set to false, Priority at 0 and Type at the
			// enum's zero value.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionRequestData" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MRenditionRequestData(MRenditionRequestData toCopy)
		{
			// Object and Version are copied as new instances of their runtime types. A null value
			// stays null.
			Object = toCopy.Object == null ? null : (MCode) Activator.CreateInstance(toCopy.Object.GetType(), new object[] { toCopy.Object });
			Version = toCopy.Version == null ? null : (MCode) Activator.CreateInstance(toCopy.Version.GetType(), new object[] { toCopy.Version });
			Priority = toCopy.Priority;
			// Type and Replace are value types and are copied directly.
			Type = toCopy.Type;
			Replace = toCopy.Replace;
		}

        /// <summary>
        /// Id for the object where the rendition belongs to.
        /// </summary>
        [JsonProperty(PropertyName="object")]
        public MCode Object { get; set; }

        /// <summary>
        /// ID for the version where the rendition belongs to.
        /// </summary>
        [JsonProperty(PropertyName="version")]
        public MCode Version { get; set; }

        /// <summary>
        /// How urgent is this request. Higher = more urgent, lower = less urgent
        /// </summary>
        [JsonProperty(PropertyName="priority")]
        public int Priority { get; set; }

        /// <summary>
        /// Type of the rendition request
        /// </summary>
        [JsonProperty(PropertyName="type")]
        public ERenditionRequestType Type { get; set; }

        /// <summary>
        /// Replace rendition if it already exists - otherwise this parameter will be ignored.
        /// </summary>
        [JsonProperty(PropertyName="replace")]
        public Boolean Replace { get; set; }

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
			// Initialize resets only Replace. Object, Version, Priority and Type keep their
			// values.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Which fields must be set to default values?
		/// </summary>
		private void InitializeSpecificFields()
		{
            // Replace is already false after construction. This line matters when Initialize is
            // called on an instance that has been used.
            Replace = false;
        }

		#endregion IMessage Members

	}
}
