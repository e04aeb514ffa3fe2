/*
 * Holds the filters for a task search on top of MSearchCriteria, for JSON transport: MCode
 * references, nullable min/max date pairs, a priority, flags, and lists of object field filters
 * and sort options. Static tables give the allowed notification-type and sort-column strings and
 * the integer priority scale, each array gathering its codes for enumeration. The copy constructor
 * lets the base copy its part first, then rebuilds each MCode with Activator.CreateInstance on the
 * source's runtime type, passing the source itself. Both the default constructor and Initialize
 * end in InitializeSpecificFields, which sets the only two defaults.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// MTaskSearchCriteria Create container automatically generated from its abstract definition
	/// </summary>
	[Serializable]
	public class MTaskSearchCriteria : MSearchCriteria
	{
		// NonotificationForTypes values
		static public readonly string NONOTIFICATIONFORTYPE_INBOX = "I";
		/// <summary>
		/// These one-letter strings are the values listed for NoNotificationForType; take them from
		/// these fields rather than retyping the letters.
		/// </summary>
		static public readonly string NONOTIFICATIONFORTYPE_LIMIT1 = "L";
		static public readonly string NONOTIFICATIONFORTYPE_LIMIT2 = "S";
		static public readonly string NONOTIFICATIONFORTYPE_REJECT = "R";
		static public readonly string NONOTIFICATIONFORTYPE_RECALL = "A";
		static public readonly string NONOTIFICATIONFORTYPE_FINISH = "F";
		/// <summary>
		/// Static initializers run in textual order, so the six fields above must stay declared
		/// before this array; moved below it, the array would capture nulls.
		/// </summary>
		static public readonly string[] ALL_NONOTIFICATIONFORTYPE = new string[]
		{
			NONOTIFICATIONFORTYPE_INBOX,
			NONOTIFICATIONFORTYPE_LIMIT1,
			NONOTIFICATIONFORTYPE_LIMIT2,
			NONOTIFICATIONFORTYPE_REJECT,
			NONOTIFICATIONFORTYPE_RECALL,
			NONOTIFICATIONFORTYPE_FINISH,
		};

		// Priority values
		static public readonly int PRIORITY_VERY_LOW = -2;
		/// <summary>
		/// The scale runs from -2 to 2 with the same values as MTaskData and MTaskCreateLogInfo;
		/// since the Priority field is a plain int that InitializeSpecificFields never sets, a new
		/// instance starts at 0, which equals PRIORITY_NORMAL.
		/// </summary>
		static public readonly int PRIORITY_LOW = -1;
		static public readonly int PRIORITY_NORMAL = 0;
		static public readonly int PRIORITY_HIGH = 1;
		static public readonly int PRIORITY_VERY_HIGH = 2;

		// Sort options
		static public readonly string SORTING_SORTCOLUMN_TYPE = "TYPE";
		static public readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";
		static public readonly string SORTING_SORTCOLUMN_CREATION_DATE = "CRDATE";
		static public readonly string SORTING_SORTCOLUMN_BASKET_ENTRY_DATE = "BEDATE";
		/// <summary>
		/// The first four codes are upper-case while these are camelCase, for example "CRDATE" next
		/// to "priority", so the exact strings from these fields matter; "CRDATE" is also the
		/// creation-date code in MTaskCommentSearchCriteria.
		/// </summary>
		static public readonly string SORTING_SORTCOLUMN_PRIORITY = "priority";
		static public readonly string SORTING_SORTCOLUMN_STATUS = "status";
		static public readonly string SORTING_SORTCOLUMN_OPPORTUN_DATE = "opportunDate";
		static public readonly string SORTING_SORTCOLUMN_LIMIT1_DATE = "limit1Date";
		static public readonly string SORTING_SORTCOLUMN_LIMIT2_DATE = "limit2Date";
		static public readonly string SORTING_SORTCOLUMN_CREATOR = "creator";
		static public readonly string SORTING_SORTCOLUMN_OPERATOR = "operator";
		static public readonly string SORTING_SORTCOLUMN_NUMBER = "number";
		static public readonly string SORTING_SORTCOLUMN_OB_ID = "objectId";
		static public readonly string SORTING_SORTCOLUMN_OB_DESCRIPTION = "objectDescription";

		// All available sort options
		static public readonly string[] ALL_SORTING_SORTCOLUMN = new string[]
		{
			SORTING_SORTCOLUMN_TYPE,
			SORTING_SORTCOLUMN_DESCRIPTION,
			SORTING_SORTCOLUMN_CREATION_DATE,
			SORTING_SORTCOLUMN_BASKET_ENTRY_DATE,
			SORTING_SORTCOLUMN_PRIORITY,
			SORTING_SORTCOLUMN_STATUS,
			SORTING_SORTCOLUMN_OPPORTUN_DATE,
			SORTING_SORTCOLUMN_LIMIT1_DATE,
			SORTING_SORTCOLUMN_LIMIT2_DATE,
			SORTING_SORTCOLUMN_CREATOR,
			SORTING_SORTCOLUMN_OPERATOR,
			SORTING_SORTCOLUMN_NUMBER,
			SORTING_SORTCOLUMN_OB_ID,
			SORTING_SORTCOLUMN_OB_DESCRIPTION,
		};

		/// <summary>
		/// Constructor
		/// </summary>
		public MTaskSearchCriteria() : base()
		{
			// Initialization
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public MTaskSearchCriteria(MTaskSearchCriteria toCopy) : base (toCopy)
		{
			// Cloning through the runtime type keeps an MCode subclass as that subclass in the
			// copy, and needs that type to have a constructor taking its own instance; a null
			// reference stays null.
			Type = toCopy.Type != null ? (MCode)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : null;
			CanBeDoneBy = toCopy.CanBeDoneBy != null ? (MCode)Activator.CreateInstance(toCopy.CanBeDoneBy.GetType(), toCopy.CanBeDoneBy) : null;
			CreatedBy = toCopy.CreatedBy != null ? (MCode)Activator.CreateInstance(toCopy.CreatedBy.GetType(), toCopy.CreatedBy) : null;
			SupervisedBy = toCopy.SupervisedBy != null ? (MCode)Activator.CreateInstance(toCopy.SupervisedBy.GetType(), toCopy.SupervisedBy) : null;
			Operator = toCopy.Operator != null ? (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;
			OnObject = toCopy.OnObject != null ? (MCode)Activator.CreateInstance(toCopy.OnObject.GetType(), toCopy.OnObject) : null;
			// The new list is separate, but its elements are the same filter and sort objects as
			// in toCopy, unlike the MCode fields, which are cloned; a null list in toCopy makes
			// this constructor throw.
			ObjectFieldFilters = new List<MDCObjectSearchFilterOnField>(toCopy.ObjectFieldFilters);
			ObjectSortOptions = new List<MDCObjectSortOption>(toCopy.ObjectSortOptions);
			ParentId = toCopy.ParentId != null ? (MCode)Activator.CreateInstance(toCopy.ParentId.GetType(), toCopy.ParentId) : null;
			ActiveTaskParentId = toCopy.ActiveTaskParentId != null ? (MCode)Activator.CreateInstance(toCopy.ActiveTaskParentId.GetType(), toCopy.ActiveTaskParentId) : null;
			// LockParent is bool?, so null carries over as null and stays distinct from false;
			// NoNotificationForType is an immutable string, so sharing it needs no clone.
			LockParent = toCopy.LockParent;
			NoNotificationForType = toCopy.NoNotificationForType;
			NoNotificationForUser = toCopy.NoNotificationForUser != null ? (MCode)Activator.CreateInstance(toCopy.NoNotificationForUser.GetType(), toCopy.NoNotificationForUser) : null;
			MinLimit1Date = toCopy.MinLimit1Date;
			MaxLimit1Date = toCopy.MaxLimit1Date;
			MinLimit2Date = toCopy.MinLimit2Date;
			MaxLimit2Date = toCopy.MaxLimit2Date;
			// Priority and Assigned are non-nullable and so always carry a value into the copy,
			// while HideLogicallyDeletedObjects keeps a possible null.
			Priority = toCopy.Priority;
			Assigned = toCopy.Assigned;
			HideLogicallyDeletedObjects = toCopy.HideLogicallyDeletedObjects;
		}

		/// <summary>
		/// Reset
		/// </summary>
		public override void Initialize()
		{
			// Base class
			base.Initialize();

			// Fields specific to this class
			InitializeSpecificFields();
		}

		/// <summary>
		/// Called from both the constructor and Initialize; it sets only these two fields, so
		/// Initialize on a used instance leaves every other field of this class as it was.
		/// </summary>
		private void InitializeSpecificFields()
		{
			// Assigned cannot be null, so true is its starting value.
			Assigned = true;
			// HideLogicallyDeletedObjects starts as false here, not null, even though the field is
			// nullable.
			HideLogicallyDeletedObjects = false;
		}

		// Reference attributes
		/// <summary>
		/// Type
		/// </summary>
		[JsonProperty(PropertyName = "type")]
		public MCode Type;

		/// <summary>
		/// CanBeDoneBy
		/// </summary>
		[JsonProperty(PropertyName = "canBeDoneBy")]
		public MCode CanBeDoneBy;

		/// <summary>
		/// CreatedBy
		/// </summary>
		[JsonProperty(PropertyName = "createdBy")]
		public MCode CreatedBy;

		/// <summary>
		/// SupervisedBy
		/// </summary>
		[JsonProperty(PropertyName = "supervisedBy")]
		public MCode SupervisedBy;

		/// <summary>
		/// Operator
		/// </summary>
		[JsonProperty(PropertyName = "operator")]
		public MCode Operator;

		/// <summary>
		/// OnObject
		/// </summary>
		[JsonProperty(PropertyName = "onObject")]
		public MCode OnObject;

		/// <summary>
		/// ParentId
		/// </summary>
		[JsonProperty(PropertyName = "parentId")]
		public MCode ParentId;

		/// <summary>
		/// ActiveTaskParentId
		/// </summary>
		[JsonProperty(PropertyName = "activeTaskParentId")]
		public MCode ActiveTaskParentId;

		/// <summary>
		/// LockParent
		/// </summary>
		[JsonProperty(PropertyName = "lockParent")]
		public bool? LockParent;

		/// <summary>
		/// NoNotificationForType
		/// </summary>
		[JsonProperty(PropertyName = "noNotificationForType")]
		public string NoNotificationForType;

		/// <summary>
		/// NoNotificationForUser
		/// </summary>
		[JsonProperty(PropertyName = "noNotificationForUser")]
		public MCode NoNotificationForUser;

		/// <summary>
		/// MinLimit1Date
		/// </summary>
		[JsonProperty(PropertyName = "minLimit1Date")]
		public DateTime? MinLimit1Date;

		/// <summary>
		/// MaxLimit1Date
		/// </summary>
		[JsonProperty(PropertyName = "maxLimit1Date")]
		public DateTime? MaxLimit1Date;

		/// <summary>
		/// MinLimit2Date
		/// </summary>
		[JsonProperty(PropertyName = "minLimit2Date")]
		public DateTime? MinLimit2Date;

		/// <summary>
		/// MaxLimit2Date
		/// </summary>
		[JsonProperty(PropertyName = "maxLimit2Date")]
		public DateTime? MaxLimit2Date;

		/// <summary>
		/// Priority
		/// </summary>
		[JsonProperty(PropertyName = "priority")]
		public int Priority;

		/// <summary>
		/// Assigned
		/// </summary>
		[JsonProperty(PropertyName = "assigned")]
		public bool Assigned;

		/// <summary>
		/// HideLogicallyDeletedObjects
		/// </summary>
		[JsonProperty(PropertyName = "hideLogicallyDeletedObjects")]
		public bool? HideLogicallyDeletedObjects;

		/// <summary>
		/// ObjectFieldFilters
		/// </summary>
		[JsonProperty(PropertyName = "objectFieldFilters")]
		public IList<MDCObjectSearchFilterOnField> ObjectFieldFilters = new List<MDCObjectSearchFilterOnField>();

		/// <summary>
		/// ObjectSortOptions
		/// </summary>
		[JsonProperty(PropertyName = "objectSortOptions")]
		public IList<MDCObjectSortOption> ObjectSortOptions = new List<MDCObjectSortOption>();
	}
}
