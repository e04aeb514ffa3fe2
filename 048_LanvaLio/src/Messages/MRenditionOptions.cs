using System;
using Newtonsoft.Json;
using LanvaLio;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Options used when requesting a rendition (document and/or thumbnail)
	/// </summary>
	[Serializable]
	public class MRenditionOptions : IMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionOptions" /> class.
		/// </summary>
		public MRenditionOptions()
		{
			// There are no defaults. Priority stays null, so it is left for the server to fill in.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionOptions" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MRenditionOptions(MRenditionOptions toCopy)
		{
			// Each settings code is copied as a new instance of its runtime type. A null value
			// stays null, which keeps the meaning of not specified.
			RenditionSettings = toCopy.RenditionSettings == null ? null : (MCode) Activator.CreateInstance(toCopy.RenditionSettings.GetType(), new object[] { toCopy.RenditionSettings });
			ThumbnailSettings = toCopy.ThumbnailSettings == null ? null : (MCode) Activator.CreateInstance(toCopy.ThumbnailSettings.GetType(), new object[] { toCopy.ThumbnailSettings });
			// A null Priority is copied as null.
			Priority = toCopy.Priority;
		}

        /// <summary>
        /// The RenditionSettingsID for the rendition.
        /// If not specified the rendition will not be generated but the existing source document will be returned if it exists.
        /// </summary>
        [JsonProperty(PropertyName="renditionSettings")]
        public MCode RenditionSettings { get; set; }

        /// <summary>
        /// The RenditionSettingsID for the thumbnail.
        /// If not specified the thumbnail will not be generated but the existing thumbnail will be returned.
        /// </summary>
        [JsonProperty(PropertyName="thumbnailSettings")]
        public MCode ThumbnailSettings { get; set; }

        /// <summary>
        /// A value specifying the priority of the request. Higher priority requests will be processed before lower priority requests.
        /// If not set the priority will be set by the server to be 0.
        /// </summary>
        [JsonProperty(PropertyName="priority")]
        public int? Priority { get; set; }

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
			// Resets nothing, so the settings codes and Priority keep their values.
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
