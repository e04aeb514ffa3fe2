/*
 * Carries the filters, sort options and flags of a task search as a JSON-serialisable message
 * built on MSearchCriteria. The default constructor and Initialize both end in
 * InitializeSpecificFields, so a new or reset instance has Assigned set to true and
 * HideLogicallyDeletedObjects set to false. The copy constructor builds a separate instance: it
 * rebuilds code references through their runtime type, copies lists into new lists and assigns
 * value-typed fields directly.
 */
namespace LanvaLio.Messages
{
    using System.Collections.Generic;
    using LanvaLio.Enums;
    using Newtonsoft.Json;

    [System.Serializable]
    public class MTaskSearchCriteria : MSearchCriteria
    {
        /// <summary>
        /// Starts as an empty list so callers can add filters without a null check; the copy
        /// constructor replaces it with a copy.
        /// </summary>
        [JsonProperty(PropertyName = "objectFieldFilters")]
        public IList<MDCObjectSearchFilterOnField> ObjectFieldFilters { get; set; } = new List<MDCObjectSearchFilterOnField>();

        [JsonProperty(PropertyName = "objectSortOptions")]
        public IList<MDCObjectSortOption> ObjectSortOptions { get; set; } = new List<MDCObjectSortOption>();

        public MTaskSearchCriteria()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// The base constructor copies the inherited criteria first, and the body then copies the
        /// task-specific ones. The source's two lists must not be null, because the List
        /// constructor throws ArgumentNullException on a null collection.
        /// </summary>
        public MTaskSearchCriteria(MTaskSearchCriteria toCopy) : base(toCopy)
        {
            // Activator.CreateInstance with the runtime type and the source object calls that
            // type's one-argument constructor, so a subclass of MCode stays the same subclass in
            // the copy. It throws MissingMethodException if the type has no such constructor, and
            // null stays null.
            Type = toCopy.Type != null ? (MCode)System.Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : null;
            CanBeDoneBy = toCopy.CanBeDoneBy != null ? (MCode)System.Activator.CreateInstance(toCopy.CanBeDoneBy.GetType(), toCopy.CanBeDoneBy) : null;
            CreatedBy = toCopy.CreatedBy != null ? (MCode)System.Activator.CreateInstance(toCopy.CreatedBy.GetType(), toCopy.CreatedBy) : null;
            SupervisedBy = toCopy.SupervisedBy != null ? (MCode)System.Activator.CreateInstance(toCopy.SupervisedBy.GetType(), toCopy.SupervisedBy) : null;
            Operator = toCopy.Operator != null ? (MCode)System.Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;
            OnObject = toCopy.OnObject != null ? (MCode)System.Activator.CreateInstance(toCopy.OnObject.GetType(), toCopy.OnObject) : null;
            // Only the list is new: the copy holds the same filter objects as the source. Changing
            // a filter through one instance shows in the other, but adding or removing entries
            // does not.
            ObjectFieldFilters = new List<MDCObjectSearchFilterOnField>(toCopy.ObjectFieldFilters);
            ObjectSortOptions = new List<MDCObjectSortOption>(toCopy.ObjectSortOptions);
            ParentId = toCopy.ParentId != null ? (MCode)System.Activator.CreateInstance(toCopy.ParentId.GetType(), toCopy.ParentId) : null;
            ActiveTaskParentId = toCopy.ActiveTaskParentId != null ? (MCode)System.Activator.CreateInstance(toCopy.ActiveTaskParentId.GetType(), toCopy.ActiveTaskParentId) : null;
            // Nullable bools, enums and DateTime values are value types, so plain assignment
            // already gives an independent copy.
            LockParent = toCopy.LockParent;
            NoNotificationForType = toCopy.NoNotificationForType;
            NoNotificationForUser = toCopy.NoNotificationForUser != null ? (MCode)System.Activator.CreateInstance(toCopy.NoNotificationForUser.GetType(), toCopy.NoNotificationForUser) : null;
            MinLimit1Date = toCopy.MinLimit1Date;
            MaxLimit1Date = toCopy.MaxLimit1Date;
            MinLimit2Date = toCopy.MinLimit2Date;
            MaxLimit2Date = toCopy.MaxLimit2Date;
            Priority = toCopy.Priority;
            Assigned = toCopy.Assigned;
            HideLogicallyDeletedObjects = toCopy.HideLogicallyDeletedObjects;
        }

        /// <summary>
        /// Column keys for sorting. Their casing differs between entries (TYPE against priority),
        /// so they must be passed exactly as written.
        /// </summary>
        public static class SortingSortColumn
        {
            public const string Type = "TYPE";
            public const string Description = "DESCRIPTION";
            public const string CreationDate = "CRDATE";
            public const string BasketEntryDate = "BEDATE";
            public const string Priority = "priority";
            public const string Status = "status";
            public const string OpportunDate = "opportunDate";
            public const string Limit1Date = "limit1Date";
            public const string Limit2Date = "limit2Date";
            public const string Creator = "creator";
            public const string Operator = "operator";
            public const string Number = "number";
            public const string ObId = "objectId";
            public const string ObDescription = "objectDescription";
        }

        [JsonProperty(PropertyName = "type")]
        public MCode Type { get; set; }

        [JsonProperty(PropertyName = "canBeDoneBy")]
        public MCode CanBeDoneBy { get; set; }

        [JsonProperty(PropertyName = "createdBy")]
        public MCode CreatedBy { get; set; }

        [JsonProperty(PropertyName = "supervisedBy")]
        public MCode SupervisedBy { get; set; }

        [JsonProperty(PropertyName = "operator")]
        public MCode Operator { get; set; }

        [JsonProperty(PropertyName = "onObject")]
        public MCode OnObject { get; set; }

        [JsonProperty(PropertyName = "parentId")]
        public MCode ParentId { get; set; }

        [JsonProperty(PropertyName = "activeTaskParentId")]
        public MCode ActiveTaskParentId { get; set; }

        [JsonProperty(PropertyName = "lockParent")]
        public bool? LockParent { get; set; }

        [JsonProperty(PropertyName = "noNotificationForType")]
        public ETaskNotificationType? NoNotificationForType { get; set; }

        [JsonProperty(PropertyName = "noNotificationForUser")]
        public MCode NoNotificationForUser { get; set; }

        [JsonProperty(PropertyName = "minLimit1Date")]
        public System.DateTime? MinLimit1Date { get; set; }

        [JsonProperty(PropertyName = "maxLimit1Date")]
        public System.DateTime? MaxLimit1Date { get; set; }

        [JsonProperty(PropertyName = "minLimit2Date")]
        public System.DateTime? MinLimit2Date { get; set; }

        [JsonProperty(PropertyName = "maxLimit2Date")]
        public System.DateTime? MaxLimit2Date { get; set; }

        [JsonProperty(PropertyName = "priority")]
        public ETaskPriority? Priority { get; set; }

        /// <summary>
        /// Unlike the nullable flags, Assigned always carries a value and is serialised as true or
        /// false; it defaults to true.
        /// </summary>
        [JsonProperty(PropertyName = "assigned")]
        public bool Assigned { get; set; }

        [JsonProperty(PropertyName = "hideLogicallyDeletedObjects")]
        public bool? HideLogicallyDeletedObjects { get; set; }

        /// <summary>
        /// Calls base.Initialize first, then reapplies the task defaults, so Assigned returns to
        /// true and HideLogicallyDeletedObjects to false after any reset. This method does not
        /// reset the two lists.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            Assigned = true;
            HideLogicallyDeletedObjects = false;
        }
    }
}
