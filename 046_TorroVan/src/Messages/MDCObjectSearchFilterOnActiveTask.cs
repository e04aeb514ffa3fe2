/*
 * Filters documents that have an active workflow task, using optional criteria: workflow, node,
 * states, assignee, the user who did the step, an error flag, and creation and acceptance date
 * ranges. Each criterion has a matching Show flag, which the default constructor and Initialize
 * set to true. Simplification drops the filter only when every criterion is empty, and the Show
 * flags never decide that. The copy constructor rebuilds each code through its runtime type and
 * gives States a new list of the same state objects.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using TorroVan;

namespace TorroVan.Messages
{

    /**
	 * Filter to search documents having an active workflow task, with optionnaly:
	 * 
	 * <ul>
	 * <li>a given workflow (optionnaly displayed)</li>
	 * <li>a given node (optionnaly displayed)</li>
	 * <li>a list of state (optionnaly displayed)</li>
	 * <li>a user to which the item is assigned (optionnaly displayed)</li>
	 * <li>a user who passed the item through the actual workflow node (optonnaly displayed)</li>
	 * <li>a creation date interval (optionnaly displayed)</li>
	 * <il>an acceptance date interval (optionnaly displayed)</il>
	 * <li>only the workflow item is in error or not (optionnaly displayed)</li>
	 * </ul>
	 */
    [Serializable]
    public class MDCObjectSearchFilterOnActiveTask : MDCObjectSearchFilterBase
	{

			// Fields
	

	[JsonProperty(PropertyName = "workflow")]
		public MCode Workflow;

	[JsonProperty(PropertyName = "showWorkflow")]
		public bool ShowWorkflow;

	[JsonProperty(PropertyName = "node")]
		public MCode Node;

	[JsonProperty(PropertyName = "showNode")]
		public bool ShowNode;

	[JsonProperty(PropertyName = "showStates")]
		public bool ShowStates;

	[JsonProperty(PropertyName = "assignedTo")]
		public MCode AssignedTo;

	[JsonProperty(PropertyName = "showAssignedTo")]
		public bool ShowAssignedTo;

	[JsonProperty(PropertyName = "doneBy")]
		public MCode DoneBy;

	[JsonProperty(PropertyName = "showDoneBy")]
		public bool ShowDoneBy;

	/// <summary>
	/// Nullable: null leaves the error criterion unset. False is a criterion of its own and keeps
	/// the filter during simplification.
	/// </summary>
	[JsonProperty(PropertyName = "inError")]
		public Nullable<bool> InError;

	[JsonProperty(PropertyName = "showInError")]
		public bool ShowInError;

	/// <summary>
	/// MinCreationDate and MaxCreationDate each count on their own, so a range open at one end is
	/// accepted. Nothing here checks that the minimum precedes the maximum.
	/// </summary>
	[JsonProperty(PropertyName = "minCreationDate")]
		public Nullable<DateTime> MinCreationDate;

	[JsonProperty(PropertyName = "maxCreationDate")]
		public Nullable<DateTime> MaxCreationDate;

	[JsonProperty(PropertyName = "showCreationDate")]
		public bool ShowCreationDate;

	[JsonProperty(PropertyName = "minAcceptanceDate")]
		public Nullable<DateTime> MinAcceptanceDate;

	[JsonProperty(PropertyName = "maxAcceptanceDate")]
		public Nullable<DateTime> MaxAcceptanceDate;

	[JsonProperty(PropertyName = "showAcceptanceDate")]
		public bool ShowAcceptanceDate;

	/// <summary>
	/// Starts as an empty list. Simplification tolerates null here, but the copy constructor passes
	/// it to the List constructor, which throws ArgumentNullException on null.
	/// </summary>
	[JsonProperty(PropertyName = "states")]
		public IList<MState> States = new List<MState>();


        public MDCObjectSearchFilterOnActiveTask()
        {
            InitializeSpecificFields();
        }

        public MDCObjectSearchFilterOnActiveTask( MDCObjectSearchFilterOnActiveTask toCopy)
            : base(toCopy)
        {
					// Each code becomes a new object of its runtime type, built by a constructor
					// taking the original. Activator throws MissingMethodException if that type
					// has none, and null codes stay null.
					Workflow = toCopy.Workflow != null ? (MCode)Activator.CreateInstance(toCopy.Workflow.GetType(), new object[] { toCopy.Workflow }) : null;
	ShowWorkflow = toCopy.ShowWorkflow;
	Node = toCopy.Node != null ? (MCode)Activator.CreateInstance(toCopy.Node.GetType(), new object[] { toCopy.Node }) : null;
	ShowNode = toCopy.ShowNode;
	States = new List<MState>(toCopy.States);
	ShowStates = toCopy.ShowStates;
	AssignedTo = toCopy.AssignedTo != null ? (MCode)Activator.CreateInstance(toCopy.AssignedTo.GetType(), new object[] { toCopy.AssignedTo }) : null;
	ShowAssignedTo = toCopy.ShowAssignedTo;
	DoneBy = toCopy.DoneBy != null ? (MCode)Activator.CreateInstance(toCopy.DoneBy.GetType(), new object[] { toCopy.DoneBy }) : null;
	ShowDoneBy = toCopy.ShowDoneBy;
	InError = toCopy.InError;
	ShowInError = toCopy.ShowInError;
	MinCreationDate = toCopy.MinCreationDate;
	MaxCreationDate = toCopy.MaxCreationDate;
	ShowCreationDate = toCopy.ShowCreationDate;
	MinAcceptanceDate = toCopy.MinAcceptanceDate;
	MaxAcceptanceDate = toCopy.MaxAcceptanceDate;
	ShowAcceptanceDate = toCopy.ShowAcceptanceDate;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
		// All Show flags default to true, so a freshly built filter displays every criterion.
		// Initialize sets them back to true on a reused object but leaves the criteria as they
		// are. In computeSimplifiedCopy the object initializer runs after the constructor, so
		// these defaults are replaced by the copied flags.
		ShowWorkflow = true;
			ShowNode = true;
				ShowStates = true;
				ShowAssignedTo = true;
				ShowDoneBy = true;
				ShowInError = true;
				ShowCreationDate = true;
				ShowAcceptanceDate = true;
        }  

		public override MDCObjectSearchFilterBase computeSimplifiedCopy()
		{
			// Example: a filter whose only criterion is InError = false is kept, since false is
			// not null. One with all criteria null and an empty States list returns null, even if
			// every Show flag is false.
			if (Workflow == null && Node == null)
			{
				if (States == null || States.Count == 0)
				{
					if (AssignedTo == null && DoneBy == null
					    && MinCreationDate == null
					    && MaxCreationDate == null
					    && MinAcceptanceDate == null
					    && MaxAcceptanceDate == null
					    && InError == null)
					{
						return null;
					}
				}
			}
	        // Show flags are copied; States is shared, not copied.
	        return new MDCObjectSearchFilterOnActiveTask
	        {
	            Workflow = this.Workflow,
	            Node = this.Node,
	                States = States,
	                AssignedTo = this.AssignedTo,
	                DoneBy = this.DoneBy,
	                MinCreationDate = this.MinCreationDate,
	                MaxCreationDate = this.MaxCreationDate,
	                MinAcceptanceDate = this.MinAcceptanceDate,
	                MaxAcceptanceDate = this.MaxAcceptanceDate,
	                InError = this.InError,
	                ShowWorkflow = this.ShowWorkflow,
	                ShowNode = this.ShowNode,
	                ShowStates = this.ShowStates,
	                ShowAssignedTo = this.ShowAssignedTo,
	                ShowDoneBy = this.ShowDoneBy,
	                ShowInError = this.ShowInError,
	                ShowCreationDate = this.ShowCreationDate,
	                ShowAcceptanceDate = this.ShowAcceptanceDate
	        };
		}

	}
}
