using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	/// <summary>
	/// Changes on a Task
	/// </summary>
	[System.Serializable]
	public class MTaskUpdateLogInfo : MLoggingDetail
	{
		/// <summary>
		/// State
		/// Change on Task State
		/// </summary>
		[JsonProperty(PropertyName = "state")]
		public MValueChangeInfo State;

		/// <summary>
		/// Operator
		/// Change on Task Operator
		/// </summary>
		[JsonProperty(PropertyName = "operator")]
		public MValueChangeInfo Operator;

		/// <summary>
		/// Complete
		/// Change on Task Completeness
		/// </summary>
		[JsonProperty(PropertyName = "complete")]
		public MValueChangeInfo Complete;

		/// <summary>
		/// Priority
		/// Change on Task Priority
		/// </summary>
		[JsonProperty(PropertyName = "priority")]
		public MValueChangeInfo Priority;

		/// <summary>
		/// Opportun Date
		/// Change on Task Opportun Date
		/// </summary>
		[JsonProperty(PropertyName = "opportunDate")]
		public MValueChangeInfo OpportunDate;

		/// <summary>
		/// Limit 1 Date
		/// Change on Task Limit 1 Date
		/// </summary>
		[JsonProperty(PropertyName = "limit1Date")]
		public MValueChangeInfo Limit1Date;

		/// <summary>
		/// Limit 2 Date
		/// Change on Task Limit 2 Date
		/// </summary>
		[JsonProperty(PropertyName = "limit2Date")]
		public MValueChangeInfo Limit2Date;

		/// <summary>
		/// Description
		/// Change on Task Description
		/// </summary>
		[JsonProperty(PropertyName = "description")]
		public MValueChangeInfo Description;

		/// <summary>
		/// Recall
		/// Change on Task Recall
		/// </summary>
		[JsonProperty(PropertyName = "recall")]
		public MValueChangeInfo Recall;


		/// <summary>
		/// Default Constructor
		/// </summary>
		public MTaskUpdateLogInfo() : base()
		{
			// The nine change entries stay null until they are assigned. A null entry and a
			// present entry are told apart only by null.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">Message to copy</param>
		public MTaskUpdateLogInfo(MTaskUpdateLogInfo toCopy) : base(toCopy)
		{
			// Each non-null entry is rebuilt through the copy constructor of its own runtime type,
			// so the copy holds no shared change objects and keeps subclass data. A type with no
			// public constructor taking the instance makes this throw MissingMethodException.
			State = toCopy.State != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
			Operator = toCopy.Operator != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;
			Complete = toCopy.Complete != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Complete.GetType(), toCopy.Complete) : null;
			Priority = toCopy.Priority != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Priority.GetType(), toCopy.Priority) : null;
			OpportunDate = toCopy.OpportunDate != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.OpportunDate.GetType(), toCopy.OpportunDate) : null;
			Limit1Date = toCopy.Limit1Date != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Limit1Date.GetType(), toCopy.Limit1Date) : null;
			Limit2Date = toCopy.Limit2Date != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Limit2Date.GetType(), toCopy.Limit2Date) : null;
			Description = toCopy.Description != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Description.GetType(), toCopy.Description) : null;
			Recall = toCopy.Recall != null ? (MValueChangeInfo)Activator.CreateInstance(toCopy.Recall.GetType(), toCopy.Recall) : null;
		}

		/// <summary>
		/// Initialize the message
		/// </summary>
		public override void Initialize()
		{
			// Resetting leaves the nine change entries as they are, because
			// InitializeSpecificFields assigns nothing.
			base.Initialize();
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initialize the specific fields of message MTaskUpdateLogInfo
		/// </summary>
		private void InitializeSpecificFields()
		{
		}
	}
}
