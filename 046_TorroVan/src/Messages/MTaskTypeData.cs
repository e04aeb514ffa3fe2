/*
 * Defines the configuration of a task type as a JSON message: a distribution mode, one permission
 * flag per role (operator, supervisor, creator) for each task operation, follow-up action
 * decisions, alert levels, scripting options, and lists of localized texts, member and group
 * codes, related task types and display fields. A new instance gets its defaults from
 * InitializeSpecificFields. The copy constructor duplicates each field, with fresh lists and
 * cloned nested objects, so the copy can be edited apart from the source. Initialize reapplies the
 * defaults, but only to the flags and the mode.
 */
using System;
// Base classes
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;

namespace TorroVan.Messages {
	/// <summary>Describes the data of the message to create a task type</summary>
	[SerializableAttribute()]
	public class MTaskTypeData : TorroVan.LowLevel.IMessage {
		#region Attributs
		// Standard publicly accessible fields
		// Description of the data
		public static readonly string DISTRIBUTIONMODE_FREE = "FR";
		public static readonly string DISTRIBUTIONMODE_USER_MANDATORY = "UM";
		public static readonly string DISTRIBUTIONMODE_USER_FORBIDDEN = "UF";
		/// <summary>
		/// Lists the three mode codes in declaration order; nothing shown here checks
		/// DistributionMode against this array, so any string, null included, can be stored and
		/// serialized.
		/// </summary>
		public static readonly string[] ALL_DISTRIBUTIONMODE = new string[] { DISTRIBUTIONMODE_FREE, DISTRIBUTIONMODE_USER_MANDATORY, DISTRIBUTIONMODE_USER_FORBIDDEN };
		[JsonProperty(PropertyName = "operator")]
		public MCode Operator;
		/// <summary>
		/// Set to DISTRIBUTIONMODE_FREE on construction and again by Initialize; the copy
		/// constructor copies the string as it is.
		/// </summary>
		[JsonProperty(PropertyName = "distributionMode")]
		public string DistributionMode;
		/// <summary>
		/// Permission flags come in triples, one each for the operator, the supervisor and the
		/// creator, for each operation: reassign, unassign, reject, terminate, transfer, split,
		/// diffuse, cancel, archive and delete.
		/// </summary>
		[JsonProperty(PropertyName = "canOperatorReassign")]
		public bool CanOperatorReassign;
		[JsonProperty(PropertyName = "canSupervisorReassign")]
		public bool CanSupervisorReassign;
		[JsonProperty(PropertyName = "canCreatorReassign")]
		public bool CanCreatorReassign;
		[JsonProperty(PropertyName = "canOperatorUnassign")]
		public bool CanOperatorUnassign;
		[JsonProperty(PropertyName = "canSupervisorUnassign")]
		public bool CanSupervisorUnassign;
		[JsonProperty(PropertyName = "canCreatorUnassign")]
		public bool CanCreatorUnassign;
		[JsonProperty(PropertyName = "canOperatorReject")]
		public bool CanOperatorReject;
		[JsonProperty(PropertyName = "canSupervisorReject")]
		public bool CanSupervisorReject;
		[JsonProperty(PropertyName = "canCreatorReject")]
		public bool CanCreatorReject;
		/// <summary>
		/// No default is assigned, so this is null on a new instance; the copy constructor clones
		/// it through its runtime type.
		/// </summary>
		[JsonProperty(PropertyName = "onRejectTransferToAction")]
		public MActionDecision OnRejectTransferToAction;
		[JsonProperty(PropertyName = "canOperatorTerminate")]
		public bool CanOperatorTerminate;
		[JsonProperty(PropertyName = "canSupervisorTerminate")]
		public bool CanSupervisorTerminate;
		[JsonProperty(PropertyName = "canCreatorTerminate")]
		public bool CanCreatorTerminate;
		[JsonProperty(PropertyName = "onFinishTransferToAction")]
		public MActionDecision OnFinishTransferToAction;
		[JsonProperty(PropertyName = "canOperatorTransfer")]
		public bool CanOperatorTransfer;
		[JsonProperty(PropertyName = "canSupervisorTransfer")]
		public bool CanSupervisorTransfer;
		[JsonProperty(PropertyName = "canCreatorTransfer")]
		public bool CanCreatorTransfer;
		[JsonProperty(PropertyName = "canOperatorSplit")]
		public bool CanOperatorSplit;
		[JsonProperty(PropertyName = "canSupervisorSplit")]
		public bool CanSupervisorSplit;
		[JsonProperty(PropertyName = "canCreatorSplit")]
		public bool CanCreatorSplit;
		[JsonProperty(PropertyName = "canOperatorDiffuse")]
		public bool CanOperatorDiffuse;
		[JsonProperty(PropertyName = "canSupervisorDiffuse")]
		public bool CanSupervisorDiffuse;
		[JsonProperty(PropertyName = "canCreatorDiffuse")]
		public bool CanCreatorDiffuse;
		[JsonProperty(PropertyName = "canHaveOpportunDate")]
		public bool CanHaveOpportunDate;
		/// <summary>
		/// Both alert levels are nullable and have no default, so they stay null until assigned.
		/// </summary>
		[JsonProperty(PropertyName = "alertLevel1")]
		public int? AlertLevel1;
		[JsonProperty(PropertyName = "alertLevel2")]
		public int? AlertLevel2;
		/// <summary>
		/// Null on a new instance because the defaults do not create one; code that reads its flags
		/// has to handle null.
		/// </summary>
		[JsonProperty(PropertyName = "scripting")]
		public MTaskTypeScriptingOptions Scripting;
		/// <summary>
		/// Field initializers give every list an empty instance before any constructor body runs,
		/// so a default-constructed object never has a null list; the copy constructor then
		/// replaces these with copies of the source lists.
		/// </summary>
		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedDescription> Labels = new List<MLocalizedDescription>();
		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();
		[JsonProperty(PropertyName = "users")]
		public IList<MCode> Users = new List<MCode>();
		[JsonProperty(PropertyName = "groups")]
		public IList<MCode> Groups = new List<MCode>();
		[JsonProperty(PropertyName = "supervisors")]
		public IList<MCode> Supervisors = new List<MCode>();
		[JsonProperty(PropertyName = "supervisorGroups")]
		public IList<MCode> SupervisorGroups = new List<MCode>();
		[JsonProperty(PropertyName = "creators")]
		public IList<MCode> Creators = new List<MCode>();
		[JsonProperty(PropertyName = "creatorGroups")]
		public IList<MCode> CreatorGroups = new List<MCode>();
		[JsonProperty(PropertyName = "transformTaskTypes")]
		public IList<MCode> TransformTaskTypes = new List<MCode>();
		[JsonProperty(PropertyName = "splitTaskTypes")]
		public IList<MCode> SplitTaskTypes = new List<MCode>();
		[JsonProperty(PropertyName = "diffusionTaskTypes")]
		public IList<MCode> DiffusionTaskTypes = new List<MCode>();
		[JsonProperty(PropertyName = "canOperatorCancel")]
		public bool CanOperatorCancel;
		[JsonProperty(PropertyName = "canSupervisorCancel")]
		public bool CanSupervisorCancel;
		[JsonProperty(PropertyName = "canCreatorCancel")]
		public bool CanCreatorCancel;
		[JsonProperty(PropertyName = "canOperatorArchive")]
		public bool CanOperatorArchive;
		[JsonProperty(PropertyName = "canSupervisorArchive")]
		public bool CanSupervisorArchive;
		[JsonProperty(PropertyName = "canCreatorArchive")]
		public bool CanCreatorArchive;
		[JsonProperty(PropertyName = "canOperatorDelete")]
		public bool CanOperatorDelete;
		[JsonProperty(PropertyName = "canSupervisorDelete")]
		public bool CanSupervisorDelete;
		[JsonProperty(PropertyName = "canCreatorDelete")]
		public bool CanCreatorDelete;
		[JsonProperty(PropertyName = "displayFields")]
		public IList<MCode> DisplayFields = new List<MCode>();
		[JsonProperty(PropertyName = "sortFields")]
		public IList<MDCObjectSortOption> SortFields = new List<MDCObjectSortOption>();
		[JsonProperty(PropertyName = "popupFields")]
		public IList<MCode> PopupFields = new List<MCode>();
		[JsonProperty(PropertyName = "autoAccept")]
		public bool AutoAccept;
		[JsonProperty(PropertyName = "displayTooltip")]
		public bool DisplayTooltip;
		#endregion

		#region Constructeurs
		/// <summary>MTaskTypeData Default constructor</summary>
		public MTaskTypeData() : base() {
			// Only this class's defaults run here; an Initialize override in a derived class is
			// not called from the constructor.
			InitializeSpecificFields();
		}

		/// <summary>MTaskTypeData Copy constructor</summary>
		public MTaskTypeData(MTaskTypeData toCopy) {
			// Each list is rebuilt with new List<T>(...), which throws ArgumentNullException for a
			// null source list and does not clone the items. Each single MCode, MActionDecision or
			// MTaskTypeScriptingOptions is cloned with Activator.CreateInstance on its runtime
			// type, which needs a public constructor that accepts the source and otherwise throws
			// MissingMethodException. InitializeSpecificFields is not called because every
			// defaulted field is overwritten from toCopy, and a null toCopy throws
			// NullReferenceException.
			this.Labels = new List<MLocalizedDescription>(toCopy.Labels);
			this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
			this.Operator = toCopy.Operator == null ? null : (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator);
			this.Users = new List<MCode>(toCopy.Users);
			this.Groups = new List<MCode>(toCopy.Groups);
			this.Supervisors = new List<MCode>(toCopy.Supervisors);
			this.SupervisorGroups = new List<MCode>(toCopy.SupervisorGroups);
			this.Creators = new List<MCode>(toCopy.Creators);
			this.CreatorGroups = new List<MCode>(toCopy.CreatorGroups);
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
			// Action decisions are cloned the same way as the codes, so a subclass stays that
			// subclass; null stays null.
			this.OnRejectTransferToAction = toCopy.OnRejectTransferToAction == null ? null : (MActionDecision)Activator.CreateInstance(toCopy.OnRejectTransferToAction.GetType(), toCopy.OnRejectTransferToAction);
			this.CanOperatorTerminate = toCopy.CanOperatorTerminate;
			this.CanSupervisorTerminate = toCopy.CanSupervisorTerminate;
			this.CanCreatorTerminate = toCopy.CanCreatorTerminate;
			this.OnFinishTransferToAction = toCopy.OnFinishTransferToAction == null ? null : (MActionDecision)Activator.CreateInstance(toCopy.OnFinishTransferToAction.GetType(), toCopy.OnFinishTransferToAction);
			this.CanOperatorTransfer = toCopy.CanOperatorTransfer;
			this.CanSupervisorTransfer = toCopy.CanSupervisorTransfer;
			this.CanCreatorTransfer = toCopy.CanCreatorTransfer;
			this.TransformTaskTypes = new List<MCode>(toCopy.TransformTaskTypes);
			this.CanOperatorSplit = toCopy.CanOperatorSplit;
			this.CanSupervisorSplit = toCopy.CanSupervisorSplit;
			this.CanCreatorSplit = toCopy.CanCreatorSplit;
			this.SplitTaskTypes = new List<MCode>(toCopy.SplitTaskTypes);
			this.CanOperatorDiffuse = toCopy.CanOperatorDiffuse;
			this.CanSupervisorDiffuse = toCopy.CanSupervisorDiffuse;
			this.CanCreatorDiffuse = toCopy.CanCreatorDiffuse;
			this.DiffusionTaskTypes = new List<MCode>(toCopy.DiffusionTaskTypes);
			this.CanHaveOpportunDate = toCopy.CanHaveOpportunDate;
			this.DisplayFields = new List<MCode>(toCopy.DisplayFields);
			this.SortFields = new List<MDCObjectSortOption>(toCopy.SortFields);
			this.PopupFields = new List<MCode>(toCopy.PopupFields);
			this.AlertLevel1 = toCopy.AlertLevel1;
			this.AlertLevel2 = toCopy.AlertLevel2;
			// A subclass of MTaskTypeScriptingOptions is rebuilt as that subclass through its own
			// constructor; a null Scripting stays null.
			this.Scripting = toCopy.Scripting == null ? null : (MTaskTypeScriptingOptions)Activator.CreateInstance(toCopy.Scripting.GetType(), toCopy.Scripting);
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

		/// <summary>Initialize configurable values</summary>
		public virtual void Initialize() {
			// Resets only what InitializeSpecificFields assigns; lists, codes, action decisions,
			// alert levels and Scripting keep their current values, so calling this on a filled
			// object does not clear it.
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields() {
			// Under these defaults every role may reassign, unassign, reject, terminate, cancel,
			// archive and delete, and CanHaveOpportunDate, AutoAccept and DisplayTooltip are on.
			// For example, a new instance serializes canOperatorSplit as false and
			// canCreatorDelete as true.
			this.DistributionMode = MTaskTypeData.DISTRIBUTIONMODE_FREE;
			this.CanOperatorReassign = true;
			this.CanSupervisorReassign = true;
			this.CanCreatorReassign = true;
			this.CanOperatorUnassign = true;
			this.CanSupervisorUnassign = true;
			this.CanCreatorUnassign = true;
			this.CanOperatorReject = true;
			this.CanSupervisorReject = true;
			this.CanCreatorReject = true;
			this.CanOperatorTerminate = true;
			this.CanSupervisorTerminate = true;
			this.CanCreatorTerminate = true;
			// The transfer, split and diffuse triples are the only permission flags that default
			// to false; writing false explicitly matters for Initialize, which must clear values
			// that were set earlier.
			this.CanOperatorTransfer = false;
			this.CanSupervisorTransfer = false;
			this.CanCreatorTransfer = false;
			this.CanOperatorSplit = false;
			this.CanSupervisorSplit = false;
			this.CanCreatorSplit = false;
			this.CanOperatorDiffuse = false;
			this.CanSupervisorDiffuse = false;
			this.CanCreatorDiffuse = false;
			this.CanHaveOpportunDate = true;
			this.CanOperatorCancel = true;
			this.CanSupervisorCancel = true;
			this.CanCreatorCancel = true;
			this.CanOperatorArchive = true;
			this.CanSupervisorArchive = true;
			this.CanCreatorArchive = true;
			this.CanOperatorDelete = true;
			this.CanSupervisorDelete = true;
			this.CanCreatorDelete = true;
			this.AutoAccept = true;
			this.DisplayTooltip = true;
		}
		#endregion
	}
}
