/*
 * Search criteria for import job runs with no fields of its own; copying and Initialize defer
 * entirely to MJobRunSearchCriteria and add no defaults.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportJobRunSearchCriteria : MJobRunSearchCriteria
	{
#region Constructors

		public MImportJobRunSearchCriteria() : base()
		{
			InitializeSpecificFields();
		}

		public MImportJobRunSearchCriteria(MImportJobRunSearchCriteria toCopy) : base(toCopy)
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
