/*
 * Job information message that adds import job details to the fields inherited from MJobInfo.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportJobInfo : MJobInfo
	{
#region Constructors

		public MImportJobInfo() : base()
		{
			InitializeSpecificFields();
		}

		public MImportJobInfo(MImportJobInfo toCopy) : base(toCopy)
		{
			// A new details object is built with its runtime type's copy constructor, so the copy
			// keeps any subclass and does not share the source's instance; null stays null.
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
