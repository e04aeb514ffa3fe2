using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message representing approval data.
	/// </summary>
	[Serializable]
	public class MAPSuiteApprovalData : IMessage
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MAPSuiteApprovalData()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MAPSuiteApprovalData(MAPSuiteApprovalData toCopy)
		{
			// The list is new, but its node objects are shared with the source; a null NodesData
			// in the source throws.
			NodesData = new List<MAPSuiteApprovalNodeData>(toCopy.NodesData);
		}
		
		/// <summary>
		/// List of node approval data.
		/// </summary>
		[JsonProperty(PropertyName = "nodesData")]
		public IList<MAPSuiteApprovalNodeData> NodesData { get; set; } = new List<MAPSuiteApprovalNodeData>();

		/// <summary>
		/// Resets the message content.
		/// </summary>
		public virtual void Initialize() => InitializeSpecificFields();

		private void InitializeSpecificFields()
		{
		}
	}
}
