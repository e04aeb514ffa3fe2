/*
 * Run information message for import jobs with no fields of its own; the copy constructor and
 * Initialize defer entirely to MJobRunInfo, and InitializeSpecificFields is empty.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportJobRunInfo : MJobRunInfo
	{
#region Constructors

		public MImportJobRunInfo() : base()
		{
			InitializeSpecificFields();
		}

		public MImportJobRunInfo(MImportJobRunInfo toCopy) : base(toCopy)
		{
		}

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
