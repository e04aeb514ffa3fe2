/*
 * Job data message that adds import job details to MJobData and is the base of the create message.
 * Details has no default, so it stays null until it is set or read from JSON.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportJobUpdateData : MJobData
	{
#region Constructors

		public MImportJobUpdateData() : base()
		{
			InitializeSpecificFields();
		}

		public MImportJobUpdateData(MImportJobUpdateData toCopy) : base(toCopy)
		{
			// Builds a new details object through its runtime type's copy constructor, so the copy
			// keeps any subclass and edits to it do not reach the source; null stays null.
			Details = toCopy.Details == null ? null : (MImportJobDetails) Activator.CreateInstance(toCopy.Details.GetType(), toCopy.Details);
		}

#endregion

#region Public Properties

		[JsonProperty(PropertyName = "details")]
		public MImportJobDetails Details { get; set; }
#endregion

#region Public Methods

		public override void Initialize()
		{
			base.Initialize ();
			InitializeSpecificFields();
		}

#endregion

#region Private Methods
		private void InitializeSpecificFields()
		{
		}

#endregion

	}
}
