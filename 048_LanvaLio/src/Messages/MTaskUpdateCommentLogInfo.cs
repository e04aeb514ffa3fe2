using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Represents a task update log info.
	/// </summary>
	[Serializable]
	public class MTaskUpdateCommentLogInfo : MLoggingDetail
	{
		#region variables
		#region properties variables
		/// <summary>
		/// Task last update date.
		/// </summary>
		[JsonProperty(PropertyName = "lastUpdateDate")]
		public MValueChangeInfo LastUpdateDate { get; set; }

		/// <summary>
		/// Task update text.
		/// </summary>
		[JsonProperty(PropertyName = "text")]
		public MValueChangeInfo Text { get; set; }
		#endregion

		//--------------------------------------------------------------------------
		//
		// Constructor
		//
		//--------------------------------------------------------------------------

		/// <summary>
		/// Creates a new message object.
		/// </summary>
		 public MTaskUpdateCommentLogInfo(): base()
		{
			 // Both change records start as null; the base constructor has already run before this
			 // call.
			 InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor. Creates a new object based on the data of the passed object.
		/// </summary>
		/// <param name="toCopy">Object to copy.</param>
		public MTaskUpdateCommentLogInfo(MTaskUpdateCommentLogInfo toCopy): base(toCopy)
		{
			// LastUpdateDate and Text are each rebuilt from their runtime type, so the copy does
			// not share change records with the source, and null values are kept as null.
			if(toCopy.LastUpdateDate != null)
				this.LastUpdateDate = (MValueChangeInfo)Activator.CreateInstance(toCopy.LastUpdateDate.GetType(), toCopy.LastUpdateDate);
			else
				this.LastUpdateDate = null;
			if(toCopy.Text != null)
				this.Text = (MValueChangeInfo)Activator.CreateInstance(toCopy.Text.GetType(), toCopy.Text);
			else
				this.Text = null;
		}
		#endregion

		#region methods

		/// <summary>
		/// Set all properties to their initial values.
		/// </summary>
		public override void Initialize()
		{
			// The base logging detail is reset first; the two change records here are left
			// untouched, because InitializeSpecificFields is empty.
			base.Initialize();
		
			InitializeSpecificFields();
		}
	
		private void InitializeSpecificFields()
		{
		}
		#endregion
	}
}
