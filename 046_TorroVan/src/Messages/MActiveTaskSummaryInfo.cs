/*
 * Adds a node code and label, an error flag, a state code and a nullable ReservedTask value to the
 * MBaseSummaryInfo summary message. The copy constructor leaves inherited fields to the base and
 * clones the two MCode fields through their runtime types.
 */
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
	[Serializable]
	public class MActiveTaskSummaryInfo : MBaseSummaryInfo
	{
		[JsonProperty( PropertyName = "nodeCode" )]
		public MCode NodeCode;
		[JsonProperty( PropertyName = "nodeLabel" )]
		public string NodeLabel;
		[JsonProperty( PropertyName = "inError" )]
		public bool InError;
		/// <summary>
		/// State is an MCode here, not the MState used by the full task data.
		/// </summary>
		[JsonProperty( PropertyName = "state" )]
		public MCode State;
		[JsonProperty( PropertyName = "reservedTask" )]
		public int? ReservedTask;

		public MActiveTaskSummaryInfo() { InitializeSpecificFields(); }

		public MActiveTaskSummaryInfo( MActiveTaskSummaryInfo toCopy ) : base( toCopy )
		{
			NodeCode = (toCopy.NodeCode != null) ? (MCode)Activator.CreateInstance( toCopy.NodeCode.GetType(), toCopy.NodeCode ) : null;
			NodeLabel = toCopy.NodeLabel;
			InError = toCopy.InError;
			State = (toCopy.State != null) ? (MCode)Activator.CreateInstance( toCopy.State.GetType(), toCopy.State ) : null;
			ReservedTask = toCopy.ReservedTask;

		}

		public override void Initialize() { base.Initialize(); InitializeSpecificFields(); }

		private void InitializeSpecificFields()
		{
		}
	}
}
