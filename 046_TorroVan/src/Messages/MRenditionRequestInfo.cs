/*
 * Extends rendition request data with its own code, a state, a creation date, rendition and
 * thumbnail settings codes, and optional start and error details. Default construction runs the
 * base constructor, which sets Replace to false, before this class's empty initializer; Initialize
 * keeps the same order.
 */
using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]

	public class MRenditionRequestInfo : MRenditionRequestData
	{
		public MRenditionRequestInfo()
		{
			InitializeSpecificFields();
		}
		/// <summary>
		/// The base copy constructor copies Object, Version, Priority, Type and Replace first; this
		/// body then clones the non-null object members through their runtime types and copies the
		/// dates and error text as is.
		/// </summary>
		public MRenditionRequestInfo(MRenditionRequestInfo toCopy) : base(toCopy)
		{
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
            CreationDate = toCopy.CreationDate;
            RenditionSettings = toCopy.RenditionSettings != null ? (MCode)Activator.CreateInstance(toCopy.RenditionSettings.GetType(), toCopy.RenditionSettings) : null;
            ThumbnailSettings = toCopy.ThumbnailSettings != null ? (MCode)Activator.CreateInstance(toCopy.ThumbnailSettings.GetType(), toCopy.ThumbnailSettings) : null;
            StartDate = toCopy.StartDate;
            ErrorDate = toCopy.ErrorDate;
            ErrorText = toCopy.ErrorText;
		}

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		[JsonProperty(PropertyName = "code")]
		public MCode Code;

		[JsonProperty(PropertyName = "state")]
		public MState State;

		[JsonProperty(PropertyName = "creationDate")]
		public DateTime CreationDate;

		[JsonProperty(PropertyName = "renditionSettings")]
		public MCode RenditionSettings;

		[JsonProperty(PropertyName = "thumbnailSettings")]
		public MCode ThumbnailSettings;

		[JsonProperty(PropertyName = "startDate")]
		public DateTime? StartDate;

		[JsonProperty(PropertyName = "errorDate")]
		public DateTime? ErrorDate;

		[JsonProperty(PropertyName = "errorText")]
		public string ErrorText;
	}
}
