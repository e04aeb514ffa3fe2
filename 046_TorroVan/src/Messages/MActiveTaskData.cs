/*
 * Holds one active task's data as a JSON message, with each public field mapped to a camelCase
 * property by JsonProperty. A default-constructed instance starts with four empty lists. The copy
 * constructor builds a separate instance field by field. Initialize re-runs this class's default
 * setup, which here sets nothing. Derived message classes extend this one and chain both their
 * constructors and Initialize through it.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
	[Serializable]
	public class MActiveTaskData : IMessage
	{
		[JsonProperty( PropertyName = "graphId" )]
		public MCode GraphId;
		[JsonProperty( PropertyName = "graphName" )]
		public MCode GraphName;
		[JsonProperty( PropertyName = "nodeId" )]
		public MCode NodeId;
		[JsonProperty( PropertyName = "nodeName" )]
		public MCode NodeName;
		[JsonProperty( PropertyName = "executionId" )]
		public MCode ExecutionId;
		[JsonProperty( PropertyName = "nodeTokenId" )]
		public MCode NodeTokenId;
		[JsonProperty( PropertyName = "creationDate" )]
		public DateTime CreationDate;
		[JsonProperty( PropertyName = "timeout" )]
		public DateTime? Timeout;
		[JsonProperty( PropertyName = "userIds" )]
		public IList<MCode> UserIds = new List<MCode>();
		[JsonProperty( PropertyName = "groupIds" )]
		public IList<MCode> GroupIds = new List<MCode>();
		[JsonProperty( PropertyName = "supervisors" )]
		public IList<MCode> Supervisors = new List<MCode>();
		[JsonProperty( PropertyName = "supervisorsGroups" )]
		public IList<MCode> SupervisorsGroups = new List<MCode>();
		[JsonProperty( PropertyName = "state" )]
		public MState State;
		[JsonProperty( PropertyName = "type" )]
		public string Type;
		[JsonProperty( PropertyName = "inError" )]
		public bool InError;
		[JsonProperty( PropertyName = "action" )]
		public string Action;
		[JsonProperty( PropertyName = "priority" )]
		public int Priority;

		public MActiveTaskData() { InitializeSpecificFields(); }

		public MActiveTaskData( MActiveTaskData toCopy )
		{
			// Each MCode and MState is cloned by calling the constructor of its runtime type with
			// the source as the only argument, so a subclass stays a subclass. Any type placed
			// here needs a public constructor taking one such instance, or
			// Activator.CreateInstance throws. A null field stays null.
			GraphId = (toCopy.GraphId != null) ? (MCode)Activator.CreateInstance( toCopy.GraphId.GetType(), toCopy.GraphId ) : null;
			GraphName = (toCopy.GraphName != null) ? (MCode)Activator.CreateInstance( toCopy.GraphName.GetType(), toCopy.GraphName ) : null;
			NodeId = (toCopy.NodeId != null) ? (MCode)Activator.CreateInstance( toCopy.NodeId.GetType(), toCopy.NodeId ) : null;
			NodeName = (toCopy.NodeName != null) ? (MCode)Activator.CreateInstance( toCopy.NodeName.GetType(), toCopy.NodeName ) : null;
			ExecutionId = (toCopy.ExecutionId != null) ? (MCode)Activator.CreateInstance( toCopy.ExecutionId.GetType(), toCopy.ExecutionId ) : null;
			NodeTokenId = (toCopy.NodeTokenId != null) ? (MCode)Activator.CreateInstance( toCopy.NodeTokenId.GetType(), toCopy.NodeTokenId ) : null;
			CreationDate = toCopy.CreationDate;
			Timeout = toCopy.Timeout;
			// Each list is a new List holding the same element references, so adding or removing
			// items leaves the source untouched while the MCode items stay shared. A null list in
			// the source makes the List constructor throw.
			UserIds = new List<MCode>( toCopy.UserIds );
			GroupIds = new List<MCode>( toCopy.GroupIds );
			Supervisors = new List<MCode>( toCopy.Supervisors );
			SupervisorsGroups = new List<MCode>( toCopy.SupervisorsGroups );
			State = (toCopy.State != null) ? (MState)Activator.CreateInstance( toCopy.State.GetType(), toCopy.State ) : null;
			Type = toCopy.Type;
			InError = toCopy.InError;
			Action = toCopy.Action;
			Priority = toCopy.Priority;

		}

		/// <summary>
		/// Virtual so that each subclass can call base.Initialize() first and then apply its own
		/// defaults, which resets a reused instance level by level.
		/// </summary>
		public virtual void Initialize() { InitializeSpecificFields(); }

		private void InitializeSpecificFields()
		{
		}
	}
}
