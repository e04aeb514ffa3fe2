/*
 * Adds identity, state, operator, scheduling dates and error text to the active task data message.
 * The copy constructor first lets the base class copy its fields. It then clones this level's
 * MCode and MState fields through their runtime types and copies dates and strings as they are.
 */
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
	[Serializable]
	public class MActiveTaskInfo : MActiveTaskData
	{
		[JsonProperty( PropertyName = "id" )]
		public MCode Id;
		[JsonProperty( PropertyName = "taskId" )]
		public MCode TaskId;
		[JsonProperty( PropertyName = "taskState" )]
		public MState TaskState;
		[JsonProperty( PropertyName = "objectId" )]
		public MCode ObjectId;
		/// <summary>
		/// Both dates are nullable and copied as values, so null in the source stays null in the
		/// copy.
		/// </summary>
		[JsonProperty( PropertyName = "acceptationDate" )]
		public DateTime? AcceptationDate;
		[JsonProperty( PropertyName = "nextPollingDate" )]
		public DateTime? NextPollingDate;
		[JsonProperty( PropertyName = "operator" )]
		public MCode Operator;
		[JsonProperty( PropertyName = "errorMessage" )]
		public string ErrorMessage;
		[JsonProperty( PropertyName = "errorDetails" )]
		public string ErrorDetails;

		public MActiveTaskInfo() { InitializeSpecificFields(); }

		public MActiveTaskInfo( MActiveTaskInfo toCopy ) : base( toCopy )
		{
			Id = (toCopy.Id != null) ? (MCode)Activator.CreateInstance( toCopy.Id.GetType(), toCopy.Id ) : null;
			TaskId = (toCopy.TaskId != null) ? (MCode)Activator.CreateInstance( toCopy.TaskId.GetType(), toCopy.TaskId ) : null;
			TaskState = (toCopy.TaskState != null) ? (MState)Activator.CreateInstance( toCopy.TaskState.GetType(), toCopy.TaskState ) : null;
			ObjectId = (toCopy.ObjectId != null) ? (MCode)Activator.CreateInstance( toCopy.ObjectId.GetType(), toCopy.ObjectId ) : null;
			AcceptationDate = toCopy.AcceptationDate;
			NextPollingDate = toCopy.NextPollingDate;
			Operator = (toCopy.Operator != null) ? (MCode)Activator.CreateInstance( toCopy.Operator.GetType(), toCopy.Operator ) : null;
			ErrorMessage = toCopy.ErrorMessage;
			ErrorDetails = toCopy.ErrorDetails;

		}

		/// <summary>
		/// base.Initialize() runs first, so the parent's defaults are applied before this level's,
		/// which here set nothing.
		/// </summary>
		public override void Initialize() { base.Initialize(); InitializeSpecificFields(); }

		private void InitializeSpecificFields()
		{
		}
	}
}
