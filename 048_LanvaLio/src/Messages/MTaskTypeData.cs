using System;
using System.Resources;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Represents the task type data.
	/// </summary>
	[Serializable]
	public class MTaskTypeData : IMessage
	{
		#region variables
		#region properties variables
		/// <summary>
		/// List of taks type description by labels.
		/// </summary>
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedDescription> Labels { get; set; } = new List<MLocalizedDescription>();

		/// <summary>
		/// List of second description by lang.
		/// </summary>
		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

		/// <summary>
		/// Operator code of the task type.
		/// </summary>
		[JsonProperty(PropertyName = "operator")]
		public MCode Operator { get; set; }

		/// <summary>
		/// Mode of distribution for tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "distributionMode")]
		public ETaskDistributionMode DistributionMode { get; set; }

		/// <summary>
		/// Users allowed to execute these tasks.
		/// </summary>
		[JsonProperty(PropertyName = "users")]
		public IList<MCode> Users { get; set; } = new List<MCode>();

		/// <summary>
		/// Groups allowed to execute these tasks.
		/// </summary>
		[JsonProperty(PropertyName = "groups")]
		public IList<MCode> Groups { get; set; } = new List<MCode>();

		/// <summary>
		/// Users allowed to supervise these tasks.
		/// </summary>
		[JsonProperty(PropertyName = "supervisors")]
		public IList<MCode> Supervisors { get; set; } = new List<MCode>();

		/// <summary>
		/// Groups allowed to supervise these tasks.
		/// </summary>
		[JsonProperty(PropertyName = "supervisorGroups")]
		public IList<MCode> SupervisorGroups { get; set; } = new List<MCode>();

		/// <summary>
		/// Users allowed to create these tasks.
		/// </summary>
		[JsonProperty(PropertyName = "creators")]
		public IList<MCode> Creators { get; set; } = new List<MCode>();

		/// <summary>
		/// Groups allowed to create these tasks.
		/// </summary>
		[JsonProperty(PropertyName = "creatorGroups")]
		public IList<MCode> CreatorGroups { get; set; } = new List<MCode>();

		/// <summary>
		/// Defines if operators can reassign tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canOperatorReassign")]
		public Boolean CanOperatorReassign { get; set; }

		/// <summary>
		/// Defines if supervisors can reassign tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canSupervisorReassign")]
		public Boolean CanSupervisorReassign { get; set; }

		/// <summary>
		/// Defines if creators can reassign tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canCreatorReassign")]
		public Boolean CanCreatorReassign { get; set; }

		/// <summary>
		/// Defines if operators can unassign tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canOperatorUnassign")]
		public Boolean CanOperatorUnassign { get; set; }

		/// <summary>
		/// Defines if supervisors can unassign tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canSupervisorUnassign")]
		public Boolean CanSupervisorUnassign { get; set; }

		/// <summary>
		/// Defines if creators can unassign tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canCreatorUnassign")]
		public Boolean CanCreatorUnassign { get; set; }

		/// <summary>
		/// Defines if operators can reject tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canOperatorReject")]
		public Boolean CanOperatorReject { get; set; }

		/// <summary>
		/// Defines if supervisors can reject tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canSupervisorReject")]
		public Boolean CanSupervisorReject { get; set; }

		/// <summary>
		/// Defines if creators can reject tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canCreatorReject")]
		public Boolean CanCreatorReject { get; set; }

		/// <summary>
		/// Task type action when a task of this type is rejected.
		/// </summary>
		[JsonProperty(PropertyName = "onRejectTransferToAction")]
		public MActionDecision OnRejectTransferToAction { get; set; }

		/// <summary>
		/// Defines if operators can terminate tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canOperatorTerminate")]
		public Boolean CanOperatorTerminate { get; set; }

		/// <summary>
		/// Defines if supervisors can terminate tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canSupervisorTerminate")]
		public Boolean CanSupervisorTerminate { get; set; }

		/// <summary>
		/// Defines if creators can terminate tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canCreatorTerminate")]
		public Boolean CanCreatorTerminate { get; set; }

		/// <summary>
		/// Task type action when a task of this type is finished.
		/// </summary>
		[JsonProperty(PropertyName = "onFinishTransferToAction")]
		public MActionDecision OnFinishTransferToAction { get; set; }

		/// <summary>
		/// Defines if operators can transfer tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canOperatorTransfer")]
		public Boolean CanOperatorTransfer { get; set; }

		/// <summary>
		/// Defines if supervisors can transfer tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canSupervisorTransfer")]
		public Boolean CanSupervisorTransfer { get; set; }

		/// <summary>
		/// Defines if creators can transfer tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canCreatorTransfer")]
		public Boolean CanCreatorTransfer { get; set; }

		/// <summary>
		/// List of task type codes that tasks of this type can be transfered to.
		/// </summary>
		[JsonProperty(PropertyName = "transformTaskTypes")]
		public IList<MCode> TransformTaskTypes { get; set; } = new List<MCode>();

		/// <summary>
		/// Defines if operators can split tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canOperatorSplit")]
		public Boolean CanOperatorSplit { get; set; }

		/// <summary>
		/// Defines if supervisors can split tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canSupervisorSplit")]
		public Boolean CanSupervisorSplit { get; set; }

		/// <summary>
		/// Defines if creators can split tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canCreatorSplit")]
		public Boolean CanCreatorSplit { get; set; }

		/// <summary>
		/// List of task type codes that tasks of this type can be split to.
		/// </summary>
		[JsonProperty(PropertyName = "splitTaskTypes")]
		public IList<MCode> SplitTaskTypes { get; set; } = new List<MCode>();

		/// <summary>
		/// Defines if operators can do the diffusion of tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canOperatorDiffuse")]
		public Boolean CanOperatorDiffuse { get; set; }

		/// <summary>
		/// Defines if supervisors can do the diffusion of tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canSupervisorDiffuse")]
		public Boolean CanSupervisorDiffuse { get; set; }

		/// <summary>
		/// Defines if creators can do the diffusion of tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "canCreatorDiffuse")]
		public Boolean CanCreatorDiffuse { get; set; }

		/// <summary>
		/// List of task type codes that tasks of this type can be diffused to.
		/// </summary>
		[JsonProperty(PropertyName = "diffusionTaskTypes")]
		public IList<MCode> DiffusionTaskTypes { get; set; } = new List<MCode>();

		/// <summary>
		/// Defines if tasks of this tyme can have opportunity date.
		/// </summary>
		[JsonProperty(PropertyName = "canHaveOpportunDate")]
		public Boolean CanHaveOpportunDate { get; set; }

		/// <summary>
		/// Task available fields that will be displayed on a task of this type display.
		/// </summary>
		[JsonProperty(PropertyName = "displayFields")]
		public IList<MCode> DisplayFields { get; set; } = new List<MCode>();

		/// <summary>
		/// Task available fields that will be available for sorting tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "sortFields")]
		public IList<MDCObjectSortOption> SortFields { get; set; } = new List<MDCObjectSortOption>();

		/// <summary>
		/// Task available fields that will be available for displaying tasks of this type in a popup.
		/// </summary>
		[JsonProperty(PropertyName = "popupFields")]
		public IList<MCode> PopupFields { get; set; } = new List<MCode>();

		/// <summary>
		/// Task duration before first limit will be reached.
		/// </summary>
		[JsonProperty(PropertyName = "alertLevel1")]
		public Int32? AlertLevel1 { get; set; }

		/// <summary>
		/// Task duration before second limit will be reached.
		/// </summary>
		[JsonProperty(PropertyName = "alertLevel2")]
		public Int32? AlertLevel2 { get; set; }

		/// <summary>
		/// Scripting options for tasks of this type.
		/// </summary>
		[JsonProperty(PropertyName = "scripting")]
		public MTaskTypeScriptingOptions Scripting { get; set; }

		/// <summary>
		/// <code>true</code> if operator can cancel service orders of this type.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "canOperatorCancel")]
		public Boolean CanOperatorCancel { get; set; }

		/// <summary>
		/// <code>true</code> if supervisor can cancel service orders of this type.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "canSupervisorCancel")]
		public Boolean CanSupervisorCancel { get; set; }

		/// <summary>
		/// <code>true</code> if creator can cancel service orders of this type.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "canCreatorCancel")]
		public Boolean CanCreatorCancel { get; set; }

		/// <summary>
		/// <code>true</code> if operator can archive tasks of this type.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "canOperatorArchive")]
		public Boolean CanOperatorArchive { get; set; }

		/// <summary>
		/// <code>true</code> if supervisor can archive tasks of this type.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "canSupervisorArchive")]
		public Boolean CanSupervisorArchive { get; set; }

		/// <summary>
		/// <code>true</code> if creator can archive tasks of this type.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "canCreatorArchive")]
		public Boolean CanCreatorArchive { get; set; }

		/// <summary>
		/// <code>true</code> if operator can delete tasks of this type.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "canOperatorDelete")]
		public Boolean CanOperatorDelete { get; set; }

		/// <summary>
		/// <code>true</code> if supervisor can delete tasks of this type.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "canSupervisorDelete")]
		public Boolean CanSupervisorDelete { get; set; }

		/// <summary>
		/// <code>true</code> if creator can delete tasks of this type.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "canCreatorDelete")]
		public Boolean CanCreatorDelete { get; set; }

		/// <summary>
		/// <code>true</code> if tasks of this type can be accepted without specific operation
		/// from the user.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "autoAccept")]
		public Boolean AutoAccept { get; set; }

		/// <summary>
		/// <code>true</code> if a tooltip is displayed for tasks of this type.
		/// </code>false</code> otherwise.
		/// </summary>
		[JsonProperty(PropertyName = "displayTooltip")]
		public Boolean DisplayTooltip { get; set; }
		#endregion

		//--------------------------------------------------------------------------
		//
		// Constructor
		//
		//--------------------------------------------------------------------------

		/// <summary>
		/// Creates a new message object.
		/// </summary>
		 public MTaskTypeData(): base()
		{
			 // The parameterless constructor applies the same defaults as Initialize, so a freshly
			 // built object and a reset object agree; the collections start as empty lists from
			 // their initializers rather than null.
			 InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor. Creates a new object based on the data of the passed object.
		/// </summary>
		/// <param name="toCopy">Object to copy.</param>
		public MTaskTypeData(MTaskTypeData toCopy): base()
		{
			// Each list is rebuilt as a new List so adding or removing entries on the copy never
			// changes the source; the MLocalizedDescription elements themselves are the same
			// references in both objects.
			this.Labels = new List<MLocalizedDescription>( toCopy.Labels);
			this.Descriptions = new List<MLocalizedDescription>( toCopy.Descriptions);
			// Activator.CreateInstance with the runtime type keeps a derived MCode as that derived
			// type in the copy, which requires every such type to expose a public constructor
			// taking an instance of itself, otherwise this throws at runtime.
			if(toCopy.Operator != null)
				this.Operator = (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator);
			else
				this.Operator = null;
			// The six permission lists are copied shallowly: the list containers are new, but the
			// MCode entries are shared with the source.
			this.Users = new List<MCode>( toCopy.Users);
			this.Groups = new List<MCode>( toCopy.Groups);
			this.Supervisors = new List<MCode>( toCopy.Supervisors);
			this.SupervisorGroups = new List<MCode>( toCopy.SupervisorGroups);
			this.Creators = new List<MCode>( toCopy.Creators);
			this.CreatorGroups = new List<MCode>( toCopy.CreatorGroups);
			// DistributionMode is an enum and the flags below are Booleans, so plain assignment
			// already gives an independent value.
			this.DistributionMode = toCopy.DistributionMode;
			this.CanOperatorReassign = toCopy.CanOperatorReassign;
			this.CanSupervisorReassign = toCopy.CanSupervisorReassign;
			this.CanCreatorReassign = toCopy.CanCreatorReassign;
			this.CanOperatorUnassign = toCopy.CanOperatorUnassign;
			this.CanSupervisorUnassign = toCopy.CanSupervisorUnassign;
			this.CanCreatorUnassign = toCopy.CanCreatorUnassign;
			this.CanOperatorReject = toCopy.CanOperatorReject;
			this.CanSupervisorReject = toCopy.CanSupervisorReject;
			this.CanCreatorReject = toCopy.CanCreatorReject;
			// A null reject action stays null in the copy; a non-null one is rebuilt through its
			// own copy constructor, keeping its runtime type.
			if(toCopy.OnRejectTransferToAction != null)
				this.OnRejectTransferToAction = (MActionDecision)Activator.CreateInstance(toCopy.OnRejectTransferToAction.GetType(), toCopy.OnRejectTransferToAction);
			else
				this.OnRejectTransferToAction = null;
			this.CanOperatorTerminate = toCopy.CanOperatorTerminate;
			this.CanSupervisorTerminate = toCopy.CanSupervisorTerminate;
			this.CanCreatorTerminate = toCopy.CanCreatorTerminate;
			// The finish action follows the same rule as the reject action: null is kept,
			// otherwise a new instance of the same runtime type is built.
			if(toCopy.OnFinishTransferToAction != null)
				this.OnFinishTransferToAction = (MActionDecision)Activator.CreateInstance(toCopy.OnFinishTransferToAction.GetType(), toCopy.OnFinishTransferToAction);
			else
				this.OnFinishTransferToAction = null;
			this.CanOperatorTransfer = toCopy.CanOperatorTransfer;
			this.CanSupervisorTransfer = toCopy.CanSupervisorTransfer;
			this.CanCreatorTransfer = toCopy.CanCreatorTransfer;
			// TransformTaskTypes, SplitTaskTypes and DiffusionTaskTypes get new lists holding the
			// same MCode references as the source.
			this.TransformTaskTypes = new List<MCode>( toCopy.TransformTaskTypes);
			this.CanOperatorSplit = toCopy.CanOperatorSplit;
			this.CanSupervisorSplit = toCopy.CanSupervisorSplit;
			this.CanCreatorSplit = toCopy.CanCreatorSplit;
			this.SplitTaskTypes = new List<MCode>( toCopy.SplitTaskTypes);
			this.CanOperatorDiffuse = toCopy.CanOperatorDiffuse;
			this.CanSupervisorDiffuse = toCopy.CanSupervisorDiffuse;
			this.CanCreatorDiffuse = toCopy.CanCreatorDiffuse;
			this.DiffusionTaskTypes = new List<MCode>( toCopy.DiffusionTaskTypes);
			this.CanHaveOpportunDate = toCopy.CanHaveOpportunDate;
			this.DisplayFields = new List<MCode>( toCopy.DisplayFields);
			// SortFields holds MDCObjectSortOption entries, which are shared with the source like
			// the other list elements.
			this.SortFields = new List<MDCObjectSortOption>( toCopy.SortFields);
			this.PopupFields = new List<MCode>( toCopy.PopupFields);
			// The alert levels are nullable integers, so null, meaning no limit value, carries
			// over unchanged.
			this.AlertLevel1 = toCopy.AlertLevel1;
			this.AlertLevel2 = toCopy.AlertLevel2;
			// Scripting is rebuilt rather than shared, so changing a flag on the copy's options
			// does not affect the source.
			if(toCopy.Scripting != null)
				this.Scripting = (MTaskTypeScriptingOptions)Activator.CreateInstance(toCopy.Scripting.GetType(), toCopy.Scripting);
			else
				this.Scripting = null;
			this.CanOperatorCancel = toCopy.CanOperatorCancel;
			this.CanSupervisorCancel = toCopy.CanSupervisorCancel;
			this.CanCreatorCancel = toCopy.CanCreatorCancel;
			this.CanOperatorArchive = toCopy.CanOperatorArchive;
			this.CanSupervisorArchive = toCopy.CanSupervisorArchive;
			this.CanCreatorArchive = toCopy.CanCreatorArchive;
			this.CanOperatorDelete = toCopy.CanOperatorDelete;
			this.CanSupervisorDelete = toCopy.CanSupervisorDelete;
			this.CanCreatorDelete = toCopy.CanCreatorDelete;
			this.AutoAccept = toCopy.AutoAccept;
			this.DisplayTooltip = toCopy.DisplayTooltip;
		}
		#endregion

		#region methods

		/// <summary>
		/// Set all properties to their initial values.
		/// </summary>
		public virtual void Initialize()
		{
			// Initialize resets only the enum and Boolean fields set in InitializeSpecificFields;
			// lists, Operator, the two actions, Scripting and the alert levels keep their current
			// values.
			InitializeSpecificFields();
		}
	
		/// <summary>
		/// Defaults: Free distribution; reassign, unassign, reject, terminate, cancel, archive and
		/// delete are allowed for operators, supervisors and creators; transfer, split and
		/// diffusion are not allowed for any role; opportunity date, auto-accept and tooltip are
		/// on.
		/// </summary>
		private void InitializeSpecificFields()
		{
			this.DistributionMode = 
				ETaskDistributionMode.Free;
			this.CanOperatorReassign = 
				true;
			this.CanSupervisorReassign = 
				true;
			this.CanCreatorReassign = 
				true;
			this.CanOperatorUnassign = 
				true;
			this.CanSupervisorUnassign = 
				true;
			this.CanCreatorUnassign = 
				true;
			this.CanOperatorReject = 
				true;
			this.CanSupervisorReject = 
				true;
			this.CanCreatorReject = 
				true;
			this.CanOperatorTerminate = 
				true;
			this.CanSupervisorTerminate = 
				true;
			this.CanCreatorTerminate = 
				true;
			// Transfer, split and diffusion start disabled, so each must be switched on
			// explicitly, together with its target type list, before it is offered.
			this.CanOperatorTransfer = 
				false;
			this.CanSupervisorTransfer = 
				false;
			this.CanCreatorTransfer = 
				false;
			this.CanOperatorSplit = 
				false;
			this.CanSupervisorSplit = 
				false;
			this.CanCreatorSplit = 
				false;
			this.CanOperatorDiffuse = 
				false;
			this.CanSupervisorDiffuse = 
				false;
			this.CanCreatorDiffuse = 
				false;
			this.CanHaveOpportunDate = 
				true;
			this.CanOperatorCancel = 
				true;
			this.CanSupervisorCancel = 
				true;
			this.CanCreatorCancel = 
				true;
			this.CanOperatorArchive = 
				true;
			this.CanSupervisorArchive = 
				true;
			this.CanCreatorArchive = 
				true;
			this.CanOperatorDelete = 
				true;
			this.CanSupervisorDelete = 
				true;
			this.CanCreatorDelete = 
				true;
			this.AutoAccept = 
				true;
			this.DisplayTooltip = 
				true;
		}
		#endregion
	}
}
