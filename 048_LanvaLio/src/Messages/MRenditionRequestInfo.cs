using System;
using Newtonsoft.Json;
using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// More details about a rendition request
	/// </summary>
	[Serializable]
	public class MRenditionRequestInfo : MRenditionRequestData
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionRequestInfo" /> class.
		/// </summary>
		public MRenditionRequestInfo()
		{
			// The base constructor has already set Replace to false.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionRequestInfo" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MRenditionRequestInfo(MRenditionRequestInfo toCopy)
        :base(toCopy)
		{
			// The base fields come from base(toCopy). The code, state and settings of this class
			// are copied as new instances of their runtime types.
			Code = toCopy.Code == null ? null : (MCode) Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code });
			State = toCopy.State == null ? null : (MState) Activator.CreateInstance(toCopy.State.GetType(), new object[] { toCopy.State });
			// CreationDate is not nullable. StartDate and ErrorDate stay null until they are set.
			CreationDate = toCopy.CreationDate;
			RenditionSettings = toCopy.RenditionSettings == null ? null : (MCode) Activator.CreateInstance(toCopy.RenditionSettings.GetType(), new object[] { toCopy.RenditionSettings });
			ThumbnailSettings = toCopy.ThumbnailSettings == null ? null : (MCode) Activator.CreateInstance(toCopy.ThumbnailSettings.GetType(), new object[] { toCopy.ThumbnailSettings });
			StartDate = toCopy.StartDate;
			ErrorDate = toCopy.ErrorDate;
			ErrorText = toCopy.ErrorText;
		}

        /// <summary>
        /// The internal request code
        /// </summary>
        [JsonProperty(PropertyName="code")]
        public MCode Code { get; set; }

        /// <summary>
        /// The current state of the rendition request
        /// </summary>
        [JsonProperty(PropertyName="state")]
        public MState State { get; set; }

        /// <summary>
        /// The timestamp the rendition request was created.
        /// </summary>
        [JsonProperty(PropertyName="creationDate")]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// ID for the rendition.
        /// </summary>
        [JsonProperty(PropertyName="renditionSettings")]
        public MCode RenditionSettings { get; set; }

        /// <summary>
        /// ID for the thumbnail.
        /// </summary>
        [JsonProperty(PropertyName="thumbnailSettings")]
        public MCode ThumbnailSettings { get; set; }

        /// <summary>
        /// The timestamp the rendition request was started.
        /// </summary>
        [JsonProperty(PropertyName="startDate")]
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// The timestamp an error was last encountered on this request.
        /// </summary>
        [JsonProperty(PropertyName="errorDate")]
        public DateTime? ErrorDate { get; set; }

        /// <summary>
        /// Details about the any error encountered during generation.
        /// </summary>
        [JsonProperty(PropertyName="errorText")]
        public String ErrorText { get; set; }

        #region private value properties
        #endregion private value properties

	    #region inner classes
	    #endregion inner classes

        #region IMessage Members

        /// <summary>
        /// Reset the instance to standard values
        /// </summary>
        public override void Initialize()
		{
			// The base reset runs first and sets Replace to false. This class adds nothing.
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
