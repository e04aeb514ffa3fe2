/*
 * Message for creating an import job; it adds nothing to the update message, so create and update
 * carry the same details, and Initialize only runs the base chain.
 */
using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MImportJobCreateData : MImportJobUpdateData
	{
#region Constructors

		public MImportJobCreateData() : base()
		{
			InitializeSpecificFields();
		}

		public MImportJobCreateData(MImportJobCreateData toCopy) : base(toCopy)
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
