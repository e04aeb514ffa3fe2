using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// Change on a Comment Element
	/// </summary>
	[System.Serializable]
	public class MTaskUpdateCommentLogInfo : MLoggingDetail
	{
		/// <summary>
		/// LastUpdateDate
		/// Type of the Change on a Comment Element
		/// </summary>
		[JsonProperty(PropertyName = "lastUpdateDate")]
		public MValueChangeInfo LastUpdateDate;

		/// <summary>
		/// Text
		/// Type of the Change on a Comment Element
		/// </summary>
		[JsonProperty(PropertyName = "text")]
		public MValueChangeInfo Text;


		/// <summary>
		/// Default Constructor
		/// </summary>
		public MTaskUpdateCommentLogInfo() : base()
		{
			// Both change entries stay null until they are assigned.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">Message to copy</param>
		public MTaskUpdateCommentLogInfo(MTaskUpdateCommentLogInfo toCopy) : base(toCopy)
		{
			// Activator.CreateInstance uses the runtime type, so a subclass of MValueChangeInfo is
			// copied as that subclass. That type needs a public constructor that accepts the
			// instance, or this throws. A null entry stays null.
			LastUpdateDate = toCopy.LastUpdateDate != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.LastUpdateDate.GetType(), toCopy.LastUpdateDate) : null;
			Text = toCopy.Text != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Text.GetType(), toCopy.Text) : null;
		}

		/// <summary>
		/// Initialize the message
		/// </summary>
		public override void Initialize()
		{
			// The base is reset before this type's own fields. LastUpdateDate and Text keep their
			// values.
			base.Initialize();
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initialize the specific fields of message MTaskUpdateCommentLogInfo
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
