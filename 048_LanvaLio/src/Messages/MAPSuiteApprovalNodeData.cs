using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message representing approval data of a single node.
	/// </summary>
	[Serializable]
	public class MAPSuiteApprovalNodeData : IMessage
	{
		/// <summary>
		/// Ctor.
		/// </summary>
		public MAPSuiteApprovalNodeData()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="toCopy">Object to copy from.</param>
		public MAPSuiteApprovalNodeData(MAPSuiteApprovalNodeData toCopy)
		{
			// Node is copied through the copy constructor of its runtime type. Users and Groups
			// get new lists that hold the same MCode instances.
			Node = (toCopy.Node == null) ? null : (MCode)Activator.CreateInstance(toCopy.Node.GetType(), new object[] { toCopy.Node });
			Users = new List<MCode>(toCopy.Users);
			Groups = new List<MCode>(toCopy.Groups);
		}
		
		/// <summary>
		/// Node option code.
		/// </summary>
		[JsonProperty(PropertyName = "node")]
		public MCode Node { get; set; }

		/// <summary>
		/// List of selected users.
		/// </summary>
		[JsonProperty(PropertyName = "users")]
		public IList<MCode> Users { get; set; } = new List<MCode>();

		/// <summary>
		/// List of selected groups.
		/// </summary>
		[JsonProperty(PropertyName = "groups")]
		public IList<MCode> Groups { get; set; } = new List<MCode>();

		/// <summary>
		/// Resets the message content.
		/// </summary>
		public virtual void Initialize() => InitializeSpecificFields();

		/// <summary>
		/// Reset leaves Node, Users and Groups unchanged.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
