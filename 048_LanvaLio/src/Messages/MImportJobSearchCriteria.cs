/*
 * Search criteria for import jobs with no fields of its own; copying and Initialize defer entirely
 * to MJobSearchCriteria and add no defaults.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportJobSearchCriteria : MJobSearchCriteria
	{
#region Constructors

		public MImportJobSearchCriteria() : base()
		{
			InitializeSpecificFields();
		}

		public MImportJobSearchCriteria(MImportJobSearchCriteria toCopy) : base(toCopy)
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
