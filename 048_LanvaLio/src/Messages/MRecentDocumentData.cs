using System;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages
{
	/// <summary>
	/// A recent document.
	/// </summary>
	[Serializable]
	public class MRecentDocumentData : IMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MRecentDocumentData" /> class.
		/// </summary>
		public MRecentDocumentData()
		{
			// There are no defaults. LastAccess starts as DateTime.MinValue and the codes start as
			// null.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MRecentDocumentData" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MRecentDocumentData(MRecentDocumentData toCopy)
		{
			// LastAccess is a value type and is copied directly.
			LastAccess = toCopy.LastAccess;
			// Object and User become new instances of their own runtime types. A null value stays
			// null.
			Object = toCopy.Object == null ? null : (MCode) Activator.CreateInstance(toCopy.Object.GetType(), new object[] { toCopy.Object });
			User = toCopy.User == null ? null : (MCode) Activator.CreateInstance(toCopy.User.GetType(), new object[] { toCopy.User });
		}

        /// <summary>
        /// The last access
        /// </summary>
        [JsonProperty(PropertyName="lastAccess")]
        public DateTime LastAccess { get; set; }

        /// <summary>
        /// The object
        /// </summary>
        [JsonProperty(PropertyName="object")]
        public MCode Object { get; set; }

        /// <summary>
        /// The user
        /// </summary>
        [JsonProperty(PropertyName="user")]
        public MCode User { get; set; }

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
			// Resets nothing, so LastAccess and the codes keep their values.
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
