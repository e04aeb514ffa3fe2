using System;
using TorroVan.Messages;
using System.Collections;
using System.Collections.Generic;

namespace TorroVan.Tools
{
    /// <summary>
    /// This class helps building query criterias to list DC objects using web services IDCObject.SelectObjects(XXX) 
    /// </summary>
    public class DCObjectQueryBuilder
    {
        /// <summary>
        /// Date and time format that should be used when building date preconditions
        /// </summary>
        public const string STANDARD_DATA_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// Stack of open groups. The bottom entry is the root group that SearchCriteria and
        /// RootGroup return. The top entry is the current group, which receives every new filter
        /// and every newly pushed group.
        /// </summary>
        internal Stack<MDCObjectSearchFilterGroup> groupStack;

        /// <summary>
        /// Deleted objects filter sent by SearchCriteria. A deletion user or deletion date criterion
        /// switches it to logically deleted objects only.
        /// </summary>
        internal int deletedObjects = MDCObjectUnifiedSearchCriteria.DELETEDOBJECTS_NOT_LOGICALLY_DELETED_ONLY;

        /// <summary>
        /// Initialize a new DC Object query builder with none criteria
        /// </summary>
        public DCObjectQueryBuilder()
        {
            // Every builder starts with exactly one AND group as its root. Because the stack is
            // empty at this point, PushGroup does not attach this group to a parent, so it becomes
            // the root.
            groupStack = new Stack<MDCObjectSearchFilterGroup>();
            // Without this push the stack would stay empty. The first AddFilter would then throw
            // on Peek, and First would have no root to return.
            PushAndGroup();
        }

        /// <summary>
        /// Initialize a new DC Object query builder, copying criterias from an existing instance
        /// </summary>
        /// <param name="builderToCopy">Builder instance to copy for cloning</param>
        public DCObjectQueryBuilder(DCObjectQueryBuilder builderToCopy)
        {
            // Only the stack of group references is rebuilt here. The group objects are not
            // cloned, so the copy and the source start from the same root and open groups.
            MDCObjectSearchFilterGroup[] tempArray = new MDCObjectSearchFilterGroup[builderToCopy.groupStack.Count];
            // CopyTo writes the entries in enumeration order, which for a Stack is top first. For
            // a root A with an open child B on top, the array holds [B, A].
            builderToCopy.groupStack.CopyTo(tempArray, 0);
            // Reversing gives bottom-first order. Continuing the example, the array becomes [A,
            // B].
            Array.Reverse(tempArray);
            // The Stack constructor pushes the items in array order. A is pushed first and ends at
            // the bottom as the root, and B ends on top as the current group, so the nesting
            // matches the source. Skipping the reverse would turn the stack upside down and make
            // the innermost group the root.
            groupStack = new Stack<MDCObjectSearchFilterGroup>(tempArray);
            deletedObjects = builderToCopy.deletedObjects;
        }

        /// <summary>
        /// Gets the root query search criteria, ready to be used.  The search criteria is built dynamically from added criterias.  Once you add new criterias and then use the new search criteria, you must refetch the search criteria using this property.
        /// </summary>
        public MDCObjectUnifiedSearchCriteria SearchCriteria
        {
            // Each read builds a new criteria object around the root group. Read it again after
            // adding criteria rather than keeping an old instance.
            get
            {
                MDCObjectUnifiedSearchCriteria queryCriteria = new MDCObjectUnifiedSearchCriteria();
                // The counting settings are fixed here. The count mode is none, the count limit is
                // 0, and the count hint is 200. Callers who need other counting must change them
                // on the returned object.
                queryCriteria.Counting = new MSearchCounting();
                queryCriteria.Counting.CountMode = MSearchCounting.COUNTMODE_NONE;
                queryCriteria.Counting.CountLimit = 0;
                queryCriteria.Counting.CountHint = 200;
                // Logically deleted objects are excluded, unless a deletion user or deletion date
                // criterion was added: then only logically deleted objects are searched.
                queryCriteria.DeletedObjects = deletedObjects;
                // The filter is the bottom of the stack, not the current group. Groups that are
                // still open are therefore already inside the tree and are sent as well.
                queryCriteria.Filter = First(groupStack);
                return queryCriteria;
            }
        }

        /// <summary>
        /// Returns the bottom entry of the stack, meaning the first item pushed. Stack enumeration
        /// runs from top to bottom, so the element reached after Count moves is the bottom one. For
        /// a stack of three groups, the third MoveNext lands on the root.
        /// </summary>
        private static MDCObjectSearchFilterGroup First(Stack<MDCObjectSearchFilterGroup> items)
        {
            // The enumerator is disposed by the using block. The stack must not change while the
            // enumerator is in use.
            using (Stack<MDCObjectSearchFilterGroup>.Enumerator stackEnum = items.GetEnumerator())
            {
                // The loop moves exactly Count times. If the stack is empty, for example after the
                // root was popped, no move happens and Current holds no valid group.
                for (int i = 0; i < items.Count; i++)
                    stackEnum.MoveNext();
                return stackEnum.Current;
            }
        }

        /// <summary>
        /// Gets the root group filter
        /// </summary>
        public MDCObjectSearchFilterGroup RootGroup 
        {
            // Same entry as SearchCriteria.Filter. This is the group built by the constructor
            // unless the stack was emptied and refilled through PushGroup.
            get { return First(groupStack); }
        }

        /// <summary>
        /// Add a new filter with a filter operator to the current group
        /// </summary>
        /// <param name="field">The search field</param>
        /// <param name="oper">The operator</param>
        /// <param name="valueAsString">One value to search</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddFilterOnField(MCode field, string oper, string valueAsString)
        {
            // Wraps the single value in a list so that all field filters go through the same
            // empty-value handling.
            ArrayList valueList = new ArrayList();
            valueList.Add(valueAsString);
            return AddFilterOnField(field, oper, valueList);
        }

        /// <summary>
        /// Add a new filter with a filter operator to the current group
        /// </summary>
        /// <param name="field">The search field</param>
        /// <param name="oper">The operator</param>
        /// <param name="values">Values to search</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddFilterOnField(MCode field, string oper, params string[] values)
        {
            // The params array is copied into an ArrayList. A call with no values yields an empty
            // list, which adds a filter with only a field and an operator.
            return AddFilterOnField(field, oper, new ArrayList(values));
        }

        /// <summary>
        /// Add a new filter with a filter operator to the current group
        /// </summary>
        /// <param name="field">The search field</param>
        /// <param name="oper">The operator</param>
        /// <param name="values">Values to search</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddFilterOnField(MCode field, string oper, ArrayList values)
        {
            // Field filter built from loosely typed values. Empty strings are dropped and a null
            // list adds no values.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;
            // A null list is accepted and produces a filter with no values, which value-less
            // operators such as is-specified can use.
            if (values != null)
            {
                // The foreach casts each element to string. A non-string element throws
                // InvalidCastException.
                foreach (string val in values)
                {
                    // A null element throws a NullReferenceException here because Equals is called
                    // on it. Empty strings are skipped, so a list made only of empty strings gives
                    // a filter with no values.
                    if (!val.Equals(string.Empty))
                    {
                        filter.Values.Add(val);
                    }
                }
            }
            // The filter goes into the current group, the top of the stack, not necessarily the
            // root.
            return AddFilter(filter);
        }

        /// <summary>
        /// Add a new filter to the current group
        /// </summary>
        /// <param name="filter">The filter to add</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddFilter(MDCObjectSearchFilterBase filter)
        {
            // Throws InvalidOperationException if every group has been popped, including the root.
            groupStack.Peek().Filters.Add(filter);
            return this;
        }

        /// <summary>
        /// Add a new group with an AND operator to the current group and use it as the current group
        /// </summary>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder PushAndGroup()
        {
            // AND group: all of its filters must match.
            return PushGroup(MDCObjectSearchFilterGroup.OPERATOR_AND);
        }

        /// <summary>
        /// Add a new group with an OR operator to the current group and use it as the current group
        /// </summary>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder PushOrGroup()
        {
            // OR group: at least one of its filters must match.
            return PushGroup(MDCObjectSearchFilterGroup.OPERATOR_OR);
        }

        /// <summary>
        /// Add a new group to the current group and use it as the current group
        /// </summary>
        /// <param name="groupOperator">The group operator.  MDCObjectSearchFilterGroup.OPERATOR_AND or MDCObjectSearchFilterGroup.OPERATOR_OR.</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder PushGroup(int groupOperator)
        {
            // The operator is passed as given. Only MDCObjectSearchFilterGroup.OPERATOR_AND and
            // OPERATOR_OR are named in the documentation of this method.
            MDCObjectSearchFilterGroup group = new MDCObjectSearchFilterGroup();
            group.Operator = groupOperator;
            return PushGroup(group);
        }

        /// <summary>
        /// Add a group to the current group and use it as the current group
        /// </summary>
        /// <param name="group">The group</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder PushGroup(MDCObjectSearchFilterGroup group)
        {
            // On an empty stack the group is not attached anywhere and simply becomes the new
            // root. This is how the constructor installs the root.
            if (groupStack.Count != 0)
            {
                // The group is attached to its parent before it is pushed. Filters added to it
                // later are part of the tree immediately, and Pop only closes it without removing
                // it from the tree.
                groupStack.Peek().Filters.Add(group);
            }
            // From here on, AddFilter and further pushes go into this group until Pop is called.
            groupStack.Push(group);
            return this;
        }

        /// <summary>
        /// Add a group with an AND operator to match target objects with linked objects to the current group and use it as the current group
        /// </summary>
        /// <param name="linkCategory">The link category</param>
        /// <param name="direction">The direction: "incoming" or "outgoing"</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder PushAndLinkedObjectGroup(
			MCode 	linkCategory,
			string 	direction
		)
        {
            // The filters added inside must all match on the linked object.
            return PushLinkedObjectGroup(MDCObjectSearchFilterGroup.OPERATOR_AND, linkCategory, direction);
        }

        /// <summary>
        /// Add a group with an OR operator to match target objects with linked objects to the current group and use it as the current group
        /// </summary>
        /// <param name="linkCategory">The link category</param>
        /// <param name="direction">The direction: "incoming" or "outgoing"</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder PushOrLinkedObjectGroup(
			MCode 	linkCategory,
			string 	direction
		)
        {
            // At least one filter added inside must match on the linked object.
            return PushLinkedObjectGroup(MDCObjectSearchFilterGroup.OPERATOR_OR, linkCategory, direction);
        }

        /// <summary>
        /// Add a group to match target objects with linked objects to the current group and use it as the current group
        /// </summary>
        /// <param name="groupOperator">The group operator.  MDCObjectSearchFilterGroup.OPERATOR_AND or MDCObjectSearchFilterGroup.OPERATOR_OR.</param>
        /// <param name="linkCategory">The link category</param>
        /// <param name="direction">The direction: "incoming" or "outgoing"</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder PushLinkedObjectGroup(
			int		groupOperator,
			MCode 	linkCategory,
			string 	direction
		)
        {
            // Filters added while this group is current apply to the objects reached through the
            // link, not to the target objects themselves.
            MDCObjectSearchFilterOnLinkedObject linKFilter = new MDCObjectSearchFilterOnLinkedObject();
            linKFilter.Operator = groupOperator;
            linKFilter.LinkCategory = linkCategory;
            // The direction string is stored as given. The documentation of this method names
            // "incoming" and "outgoing".
            linKFilter.Direction = direction;
            // Pushed like a plain group, so it must be closed with Pop.
            return PushGroup(linKFilter);
        }

        /// <summary>
        /// Add a group with an AND operator to match target objects with specified types to the current group and use it as the current group
        /// </summary>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder PushAndFilterOnObjectType()
        {
            // AND variant of the object-type group.
            return PushAndFilterOnObjectType(MDCObjectSearchFilterGroup.OPERATOR_AND);
        }

        /// <summary>
        /// Add a group with an OR operator to match target objects with specified types to the current group and use it as the current group
        /// </summary>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder PushOrFilterOnObjectType()
        {
            // Calls the int overload with the OR operator, so the group is an OR group despite the
            // method name it calls.
            return PushAndFilterOnObjectType(MDCObjectSearchFilterGroup.OPERATOR_OR);
        }

        /// <summary>
        /// Add a group with an operator to match target objects with specified types to the current group and use it as the current group
        /// </summary>
        /// <param name="oper">The operator</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder PushAndFilterOnObjectType(int oper)
        {
            // Groups the filters added while it is current under an object-type filter, using the
            // operator given. It must be closed with Pop.
            MDCObjectSearchFilterOnObjectType filter = new MDCObjectSearchFilterOnObjectType();
            filter.Operator = oper;
            return PushGroup(filter);
        }
        
        /// <summary>
        /// Will remove the group from being current
        /// </summary>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder Pop()
        {
            // Closes the current group. The group stays attached to its parent. Popping the root
            // empties the stack: AddFilter then throws, and the next PushGroup starts a new root
            // that is not linked to the old tree.
            groupStack.Pop();
            return this;
        }

        /// <summary>
        /// Add a filter to the search criteria to match only objects with specified unique ID
        /// </summary>
        /// <param name="id">The unique ID</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddIdCriteria(
		    MCode id
	    )
        {
            // Matches on the reserved ID field using an MCode equality filter.
            return AddMCodeEqualCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_ID, id);
        }

        /// <summary>
        /// Add a filter to the search criteria to match only objects with one of the specified unique IDs
        /// </summary>
        /// <param name="ids">List of unique IDs</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddIdsCriteria(
		    ICollection<MCode> ids
	    )
        {
            // Uses the in-list operator. An empty collection yields an in-list filter with no
            // values.
            return AddMCodeInListCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_ID, ids);
        }

        /// <summary>
        /// Add a filter to the search criteria to match only objects with specified state
        /// </summary>
        /// <param name="state">The state</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddStateCriteria(
		    MState state
	    )
        {
            // State filters compare the state's string Value, not an MCode. A null state throws
            // here.
            return AddStringEqualCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_STATE, state.Value);
        }

        /// <summary>
        /// Add a filter to the search criteria to match only objects with one of the specified states
        /// </summary>
        /// <param name="states">List of states</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddStatesCriteria(
		    ICollection<MState> states
	    )
        {
            // Projects each state to its string value, keeping duplicates and order.
            List<string> values = new List<string>(states.Count);
            foreach (MState state in states)
            {
                values.Add(state.Value);
            }
            // Matches objects whose state is any of the listed values.
            return AddStringInListCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_STATE, values);
        }

        /// <summary>
        /// Add a filter to the search criteria to match only objects that are children of the specified hierarchic parent
        /// </summary>
        /// <param name="parent">The parent</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddChildrenOfCriteria(
		    MCode parent
	    )
        {
            // Matches objects that have an incoming hierarchical link from the given parent. The
            // ID filter is added inside the link group, so it tests the linked object, not the
            // target.
            PushLinkedObjectGroup(MDCObjectSearchFilterGroup.OPERATOR_AND, new MCode(ReservedObjects.RESERVED_LINK_CATEGORY_HIERACHICAL), MDCObjectSearchFilterOnLinkedObject.DIRECTION_INCOMING);
            // Must come after the push and before the pop, so that it lands inside the link group.
            AddIdCriteria(parent);
            // Restores the caller's current group. The link group remains part of the tree.
            Pop();
            return this;
        }

        /// <summary>
        /// Add a filter to the search criteria to match only objects that are parents of the specified hierarchic child
        /// </summary>
        /// <param name="child">The child</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddParentOfCriteria(
		    MCode child
	    )
        {
            // Mirror of AddChildrenOfCriteria. The link direction is outgoing and the tested ID is
            // the child's.
            PushLinkedObjectGroup(MDCObjectSearchFilterGroup.OPERATOR_AND, new MCode(ReservedObjects.RESERVED_LINK_CATEGORY_HIERACHICAL), MDCObjectSearchFilterOnLinkedObject.DIRECTION_OUTGOING);
            // Lands inside the outgoing link group, so it tests the child object.
            AddIdCriteria(child);
            // Restores the caller's current group.
            Pop();
            return this;
        }

        /// <summary>
        /// Add a filter to the search criteria to match only objects with a description containing the specified description
        /// </summary>
        /// <param name="description">The description</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddDescriptionContainingCriteria(
		    string description
	    )
        {
            // Substring match on the description field.
            return AddStringContainsCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_DESCRIPTION, description);
        }

        /// <summary>
        /// Add a filter to the search criteria to match only objects having exactly the specified description
        /// </summary>
        /// <param name="description">The description</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddDescriptionCriteria(
		    string description
	    )
        {
            // Exact match on the description.
            return AddStringEqualCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_DESCRIPTION, description);
        }



        /// <summary>
        /// Add a filter to the search criteria to match only objects created by the specified user
        /// </summary>
        /// <param name="user">The creator user</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddCreationUserCriteria(
		    MCode user
	    )
        {
            return AddMCodeEqualCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_CREATION_USER, user);
        }

        /// <summary>
        /// Add a filter to the search criteria to match only objects created after the specified date, inclusive.
        /// </summary>
        /// <param name="date">The minimum creation date</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddMinimumCreationDateCriteria(
		    DateTime date
	    )
        {
            // Uses the greater-or-equal operator, so the given instant is included.
            return AddDateGreaterOrEqualsCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_CREATION_DATE, date);
        }

        /// <summary>
        /// Add a filter to the search criteria to match only objects created before the specified date, inclusive.
        /// </summary>
        /// <param name="date">The maximum creation date</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddMaximumCreationDateCriteria(
		    DateTime date
	    )
        {
            // Uses the lower-or-equal operator, so the given instant is included.
            return AddDateLowerOrEqualsCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_CREATION_DATE, date);
        }

        /// <summary>
        /// Add a filter to the search criteria to match only objects that were updated by the specified user
        /// </summary>
        /// <param name="user">The last update user</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddLastUpdateUserCriteria(
		    MCode user
	    )
        {
            return AddMCodeEqualCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_LAST_UPDATE_USER, user);
        }

        /// <summary>
        /// Add a filter to the search criteria to match only objects updated after the specified date, inclusive.
        /// </summary>
        /// <param name="date">The minimum last update date</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddMinimumLastUpdateDateCriteria(
		    DateTime date
	    )
        {
            // Same inclusive lower bound, applied to the last update date.
            return AddDateGreaterOrEqualsCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_LAST_UPDATE_DATE, date);
        }

        /// <summary>
        /// Add a filter to the search criteria to match only objects updated before the specified date, inclusive.
        /// </summary>
        /// <param name="date">The maximum last update date</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddMaximumLastUpdateDateCriteria(
		    DateTime date
	    )
        {
            // Same inclusive upper bound, applied to the last update date.
            return AddDateLowerOrEqualsCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_LAST_UPDATE_DATE, date);
        }


        /// <summary>
        /// Add a filter to the search criteria to match only objects that are reserved by the specified user
        /// </summary>
        /// <param name="user">The user who reserve the object</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddReservationUserCriteria(
		    MCode user
	    )
        {
            return AddMCodeEqualCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_RESERVATION_USER, user);
        }

        /// <summary>
        /// Add a filter to the search criteria to match only reserved objects, reserved after the specified date, inclusive.
        /// </summary>
        /// <param name="date">The minimum reservation date</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddMinimumReservationDateCriteria(
		    DateTime date
	    )
        {
            // Inclusive lower bound on the reservation date.
            return AddDateGreaterOrEqualsCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_RESERVATION_DATE, date);
        }

        /// <summary>
        /// Add a filter to the search criteria to match only reserved objects, reserved before the specified date, inclusive.
        /// </summary>
        /// <param name="date">The maximum reservation date</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddMaximumReservationDateCriteria(
		    DateTime date
	    )
        {
            // Inclusive upper bound on the reservation date.
            return AddDateLowerOrEqualsCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_RESERVATION_DATE, date);
        }



        /// <summary>
        /// Add a filter to the search criteria to match only logically deleted objects deleted by the specified user
        /// </summary>
        /// <param name="user">The user who deleted the object</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddDeletionUserCriteria(
		    MCode user
	    )
        {
            // SearchCriteria then searches logically deleted objects only.
            deletedObjects = MDCObjectUnifiedSearchCriteria.DELETEDOBJECTS_LOGICALLY_DELETED_ONLY;
            return AddMCodeEqualCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_DELETION_USER, user);
        }

        /// <summary>
        /// Add a filter to the search criteria to match only logically deleted objects, deleted after the specified date, inclusive.
        /// </summary>
        /// <param name="date">The minimum deletion date</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddMinimumDeletionDateCriteria(
		    DateTime date
	    )
        {
            // Inclusive lower bound on the deletion date.
            deletedObjects = MDCObjectUnifiedSearchCriteria.DELETEDOBJECTS_LOGICALLY_DELETED_ONLY;
            return AddDateGreaterOrEqualsCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_DELETION_DATE, date);
        }

        /// <summary>
        /// Add a filter to the search criteria to match only logically deleted objects, deleted before the specified date, inclusive.
        /// </summary>
        /// <param name="date">The maximum deletion date</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddMaximumDeletionDateCriteria(
		    DateTime date
	    )
        {
            // Inclusive upper bound on the deletion date.
            deletedObjects = MDCObjectUnifiedSearchCriteria.DELETEDOBJECTS_LOGICALLY_DELETED_ONLY;
            return AddDateLowerOrEqualsCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_DELETION_DATE, date);
        }

        /// <summary>
        /// Add a filter to the search criteria to match only unread or read objects
        /// </summary>
        /// <param name="unread">(true) for unread objects, (false) for read objects</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddUnreadCriteria(
		    bool unread
	    )
        {
            // Unread is tested by whether the unread field is defined, not by a value. True
            // requires the field to be present, and false requires it to be absent.
            if (unread)
            {
                return AddDefinedCriteria(
                    ReservedObjects.RESERVED_OBJECT_FIELD_UNREAD
                    );
            }
            else
            {
                return AddUndefinedCriteria(
                    ReservedObjects.RESERVED_OBJECT_FIELD_UNREAD
                    );
            }
        }

        /// <summary>
        /// Add a filter to the search criteria to match only objects with specified DC object type
        /// </summary>
        /// <param name="objectType">The DC object type</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddOfTypeCriteria(
		    MCode objectType
	    )
        {
            // Single-type equality filter on the type field.
            return AddMCodeEqualCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_TYPE, objectType);
        }

        /// <summary>
        /// Add a filter to the search criteria to match only objects with one of the specified DC object types
        /// </summary>
        /// <param name="objectTypes">List of DC object types</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddOfTypeCriteria(
		    ICollection<MCode> objectTypes
	    )
        {
            // The enumerator is needed only to read the sole element when the count is 1.
            IEnumerator<MCode> enumerator = objectTypes.GetEnumerator();
            // A single type uses an equals filter instead of an in-list filter. Zero or several
            // types use in-list, and an empty collection gives an in-list filter with no values.
            if (objectTypes.Count == 1)
            {
                enumerator.MoveNext();
                return AddOfTypeCriteria(enumerator.Current);
            }
            else
            {
                return AddMCodeInListCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_TYPE, objectTypes);
            }
        }

        /// <summary>
        /// Add a filter to the search criteria to match only objects having specified indexation model
        /// </summary>
        /// <param name="indexationModel">The indexation model</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddOfIndexModelCriteria(
		    MCode indexationModel
	    )
        {
            // Equality filter on the indexation model field.
            return AddMCodeEqualCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_INDEXATION_MODEL, indexationModel);
        }


        /// <summary>
        /// Add a filter to test if an attribute is defined
        /// </summary>
        /// <param name="field">The attribute tested</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddDefinedCriteria(MCode field)
        {
            // A filter with no values. The operator tests only whether the field has a value.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = MDCObjectSearchFilterOnField.OPERATOR_IS_SPECIFIED;
            return AddFilter(filter);
        }

        /// <summary>
        /// Add a filter to test if an attribute is not defined
        /// </summary>
        /// <param name="field">The attribute tested</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddUndefinedCriteria(MCode field)
        {
            // The opposite of AddDefinedCriteria: matches objects where the field has no value.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = MDCObjectSearchFilterOnField.OPERATOR_IS_UNDEFINED;
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on a string attribute to test if the attribute equal a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddStringEqualCriteria(MCode field, string value)
        {
            // All string helpers pass the value as given. Unlike AddFilterOnField, they keep empty
            // strings and null values.
            return AddStringCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_EQUALS, value);
        }


        /// <summary>
        /// Add a filter on a string attribute to test if the attribute not equal a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddStringNotEqualCriteria(MCode field, string value)
        {
            // Single-value not-equals.
            return AddStringCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_NOT_EQUALS, value);
        }


        /// <summary>
        /// Add a filter on a string attribute to test if the attribute is equal to one of the specified values
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="values">The tested values</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddStringInListCriteria(MCode field, ICollection<string> values)
        {
            // One filter carries every value in the collection.
            return AddStringCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_IN_LIST, values);
        }


        /// <summary>
        /// Add a filter on a string attribute to test if the attribute is not equal to any of the specified values
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="values">The tested values</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddStringNotInListCriteria(MCode field, ICollection<string> values)
        {
            // Matches when the field equals none of the values.
            return AddStringCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_NOT_IN_LIST, values);
        }


        /// <summary>
        /// Add a filter on a string attribute to test if the attribute begins with a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddStringBeginsWithCriteria(MCode field, string value)
        {
            // Prefix match.
            return AddStringCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_BEGINS_WITH, value);
        }


        /// <summary>
        /// Add a filter on a string attribute to test if the attribute ends with a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddStringEndsWithCriteria(MCode field, string value)
        {
            // Suffix match.
            return AddStringCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_ENDS_WITH, value);
        }


        /// <summary>
        /// Add a filter on a string attribute to test if the attribute contains a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddStringContainsCriteria(MCode field, string value)
        {
            // Substring match.
            return AddStringCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_CONTAINS, value);
        }


        /// <summary>
        /// Add a filter on a string attribute to test if the attribute is lower than a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddStringLowerThanCriteria(MCode field, string value)
        {
            // Strict less-than, using the service's string ordering.
            return AddStringCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_LOWER_THAN, value);
        }


        /// <summary>
        /// Add a filter on a string attribute to test if the attribute is lower or equal to a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddStringLowerOrEqualsCriteria(MCode field, string value)
        {
            // Inclusive upper bound.
            return AddStringCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_LOWER_OR_EQUALS, value);
        }


        /// <summary>
        /// Add a filter on a string attribute to test if the attribute is greater than a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddStringGreaterThanCriteria(MCode field, string value)
        {
            // Strict greater-than.
            return AddStringCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_GREATER_THAN, value);
        }


        /// <summary>
        /// Add a filter on a string attribute to test if the attribute is greater or equal to a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddStringGreaterOrEqualsCriteria(MCode field, string value)
        {
            // Inclusive lower bound.
            return AddStringCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_GREATER_OR_EQUALS, value);
        }


        /// <summary>
        /// Add a filter on a string attribute to test if the attribute is inside a range
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="valueMin">Minimum value, included</param>
        /// <param name="valueMax">Maximum value, included</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddStringInsideRangeCriteria(
            MCode field,
            string valueMin,
            string valueMax
            )
        {
            // The range operators expect exactly two values, in the order minimum then maximum.
            List<string> values = new List<string>(2);
            values.Add(valueMin);
            values.Add(valueMax);
            // The bounds are not checked or swapped. They are sent in the order given.
            return AddStringCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_INSIDE_RANGE, values);
        }


        /// <summary>
        /// Add a filter on a string attribute to test if the attribute is outside a range
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="valueMin">Minimum value, included</param>
        /// <param name="valueMax">Maximum value, included</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddStringOutsideRangeCriteria(
            MCode field,
            string valueMin,
            string valueMax
            )
        {
            // Same two-value layout as the inside range: minimum first, then maximum.
            List<string> values = new List<string>(2);
            values.Add(valueMin);
            values.Add(valueMax);
            // The bounds are sent as given.
            return AddStringCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_OUTSIDE_RANGE, values);
        }


        /// <summary>
        /// Add a generic filter on a string attribute to test if the attribute meet an operator with a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="oper">The operator name</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddStringCriteria(
            MCode field,
            string oper,
            string value
            )
        {
            // Generic single-value string filter. The value is added without any filtering.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;
            filter.Values.Add(value);
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a generic filter on a string attribute to test if the attribute meet an operator with one of the specified values
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="oper">The operator name</param>
        /// <param name="values">The tested values</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddStringCriteria(
            MCode field,
            string oper,
            ICollection<string> values
            )
        {
            // Values are added in the collection's order. A null collection throws in the foreach.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;
            // Duplicates and empty strings are kept.
            foreach (string value in values)
            {
                filter.Values.Add(value);
            }
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on an integer attribute to test if the attribute equal a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddIntegerEqualCriteria(MCode field, int value)
        {
            // Integer helpers convert each value to its decimal string form with ToString.
            return AddIntegerCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_EQUALS, value);
        }


        /// <summary>
        /// Add a filter on an integer attribute to test if the attribute not equal a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddIntegerNotEqualCriteria(MCode field, int value)
        {
            // Single-value not-equals on an integer field.
            return AddIntegerCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_NOT_EQUALS, value);
        }


        /// <summary>
        /// Add a filter on an integer attribute to test if the attribute is equal to one of the specified values
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="values">The tested values</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddIntegerInListCriteria(MCode field, ICollection<int> values)
        {
            // One filter carries every listed integer.
            return AddIntegerCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_IN_LIST, values);
        }


        /// <summary>
        /// Add a filter on an integer attribute to test if the attribute is not equal to any of the specified values
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="values">The tested values</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddIntegerNotInListCriteria(MCode field, ICollection<int> values)
        {
            // Matches when the field equals none of the integers.
            return AddIntegerCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_NOT_IN_LIST, values);
        }


        /// <summary>
        /// Add a filter on an integer attribute to test if the attribute is lower than a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddIntegerLowerThanCriteria(MCode field, int value)
        {
            // Strict less-than.
            return AddIntegerCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_LOWER_THAN, value);
        }


        /// <summary>
        /// Add a filter on an integer attribute to test if the attribute is lower or equal to a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddIntegerLowerOrEqualsCriteria(MCode field, int value)
        {
            // Inclusive upper bound.
            return AddIntegerCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_LOWER_OR_EQUALS, value);
        }


        /// <summary>
        /// Add a filter on an integer attribute to test if the attribute is greater than a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddIntegerGreaterThanCriteria(MCode field, int value)
        {
            // Strict greater-than.
            return AddIntegerCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_GREATER_THAN, value);
        }


        /// <summary>
        /// Add a filter on an integer attribute to test if the attribute is greater or equal to a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddIntegerGreaterOrEqualsCriteria(MCode field, int value)
        {
            // Inclusive lower bound.
            return AddIntegerCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_GREATER_OR_EQUALS, value);
        }


        /// <summary>
        /// Add a filter on an integer attribute to test if the attribute is inside a range
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="valueMin">Minimum value, included</param>
        /// <param name="valueMax">Maximum value, included</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddIntegerInsideRangeCriteria(
            MCode field,
            int valueMin,
            int valueMax
            )
        {
            // Minimum first, then maximum. The order is not checked.
            List<int> values = new List<int>(2);
            values.Add(valueMin);
            values.Add(valueMax);
            // The two integers become two string values in the same order.
            return AddIntegerCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_INSIDE_RANGE, values);
        }


        /// <summary>
        /// Add a filter on an integer attribute to test if the attribute is outside a range
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="valueMin">Minimum value, included</param>
        /// <param name="valueMax">Maximum value, included</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddIntegerOutsideRangeCriteria(
            MCode field,
            int valueMin,
            int valueMax
            )
        {
            // Minimum first, then maximum.
            List<int> values = new List<int>(2);
            values.Add(valueMin);
            values.Add(valueMax);
            // Sent in the order given.
            return AddIntegerCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_OUTSIDE_RANGE, values);
        }


        /// <summary>
        /// Add a generic filter on an integer attribute to test if the attribute meet an operator with a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="oper">The operator name</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddIntegerCriteria(
            MCode field,
            string oper,
            int value
            )
        {
            // Uses the parameterless ToString, which formats with the current culture. For
            // example, 42 becomes "42".
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;
            // The value is stored as text, like every other filter value.
            filter.Values.Add(value.ToString());
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a generic filter on an integer attribute to test if the attribute meet an operator with one of the specified values
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="oper">The operator name</param>
        /// <param name="values">The tested values</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddIntegerCriteria(
            MCode field,
            string oper,
            ICollection<int> values
            )
        {
            // Each integer is converted the same way as in the single-value overload.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;
            // Order is kept, and a null collection throws in the foreach.
            foreach (int value in values)
            {
                filter.Values.Add(value.ToString());
            }
            return AddFilter(filter);
        }

        /// <summary>
        /// Add a filter on a date attribute to test if the attribute equal a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddDateEqualCriteria(MCode field, DateTime value)
        {
            // Date helpers format every value with STANDARD_DATA_TIME_FORMAT.
            return AddDateCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_EQUALS, value);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute not equal a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddDateNotEqualCriteria(MCode field, DateTime value)
        {
            // Single-value not-equals on a date field.
            return AddDateCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_NOT_EQUALS, value);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is equal to one of the specified values
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="values">The tested values</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddDateInListCriteria(MCode field, ICollection<DateTime> values)
        {
            // One filter carries every listed date.
            return AddDateCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_IN_LIST, values);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is not equal to any of the specified values
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="values">The tested values</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddDateNotInListCriteria(MCode field, ICollection<DateTime> values)
        {
            // Matches when the field equals none of the dates.
            return AddDateCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_NOT_IN_LIST, values);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is lower than a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddDateLowerThanCriteria(MCode field, DateTime value)
        {
            // Strict before.
            return AddDateCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_LOWER_THAN, value);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is lower or equal to a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddDateLowerOrEqualsCriteria(MCode field, DateTime value)
        {
            // Inclusive upper bound, at one-second precision.
            return AddDateCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_LOWER_OR_EQUALS, value);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is greater than a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddDateGreaterThanCriteria(MCode field, DateTime value)
        {
            // Strict after.
            return AddDateCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_GREATER_THAN, value);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is greater or equal to a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddDateGreaterOrEqualsCriteria(MCode field, DateTime value)
        {
            // Inclusive lower bound, at one-second precision.
            return AddDateCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_GREATER_OR_EQUALS, value);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is inside a range
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="valueMin">Minimum value, included</param>
        /// <param name="valueMax">Maximum value, included</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddDateInsideRangeCriteria(
            MCode field,
            DateTime valueMin,
            DateTime valueMax
            )
        {
            // Minimum first, then maximum, with no check on their order.
            List<DateTime> values = new List<DateTime>(2);
            values.Add(valueMin);
            values.Add(valueMax);
            // Both bounds are formatted with the same pattern.
            return AddDateCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_INSIDE_RANGE, values);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is outside a range
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="valueMin">Minimum value, included</param>
        /// <param name="valueMax">Maximum value, included</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddDateOutsideRangeCriteria(
            MCode field,
            DateTime valueMin,
            DateTime valueMax
            )
        {
            // Minimum first, then maximum.
            List<DateTime> values = new List<DateTime>(2);
            values.Add(valueMin);
            values.Add(valueMax);
            // Sent in the order given.
            return AddDateCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_OUTSIDE_RANGE, values);
        }


        /// <summary>
        /// Add a generic filter on a date attribute to test if the attribute meet an operator with a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="oper">The operator name</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddDateCriteria(
            MCode field,
            string oper,
            DateTime value
            )
        {
            // The format keeps whole seconds and drops fractions of a second. Two instants within
            // the same second therefore produce the same string.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;
            // HH is the 24-hour clock, so 3 PM is written as 15. DateTimeKind is ignored, and the
            // value is written as given, with no time zone conversion.
            filter.Values.Add(value.ToString(STANDARD_DATA_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture));
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a generic filter on a date attribute to test if the attribute meet an operator with one of the specified values
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="oper">The operator name</param>
        /// <param name="values">The tested values</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddDateCriteria(
            MCode field,
            string oper,
            ICollection<DateTime> values
            )
        {
            // Same formatting as the single-value overload, applied to each element.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;
            // Order is kept, and a null collection throws in the foreach.
            foreach (DateTime value in values)
            {
                filter.Values.Add(value.ToString(STANDARD_DATA_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture));
            }
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is tomorrow
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddTomorrowCriteria(MCode field)
        {
            // Relative date operators carry no values. The service decides the period.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = MDCObjectSearchFilterOnField.OPERATOR_TOMORROW;
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is today
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddTodayCriteria(MCode field)
        {
            // No value. The period is determined by the operator alone.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = MDCObjectSearchFilterOnField.OPERATOR_TODAY;
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is yesterday
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddYesterdayCriteria(MCode field)
        {
            // No value. The period is determined by the operator alone.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = MDCObjectSearchFilterOnField.OPERATOR_YESTERDAY;
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is in the next week
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddNextWeekCriteria(MCode field)
        {
            // No value. The period is determined by the operator alone.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = MDCObjectSearchFilterOnField.OPERATOR_NEXT_WEEK;
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is in this week
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddThisWeekCriteria(MCode field)
        {
            // No value. The period is determined by the operator alone.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = MDCObjectSearchFilterOnField.OPERATOR_THIS_WEEK;
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is in the previous week
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddPreviousWeekCriteria(MCode field)
        {
            // No value. The period is determined by the operator alone.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = MDCObjectSearchFilterOnField.OPERATOR_PREVIOUS_WEEK;
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is in the next month
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddNextMonthCriteria(MCode field)
        {
            // No value. The period is determined by the operator alone.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = MDCObjectSearchFilterOnField.OPERATOR_NEXT_MONTH;
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is in this month
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddThisMonthCriteria(MCode field)
        {
            // No value. The period is determined by the operator alone.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = MDCObjectSearchFilterOnField.OPERATOR_THIS_MONTH;
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is in the previous month
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddPreviousMonthCriteria(MCode field)
        {
            // No value. The period is determined by the operator alone.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = MDCObjectSearchFilterOnField.OPERATOR_PREVIOUS_MONTH;
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is in the next year
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddNextYearCriteria(MCode field)
        {
            // No value. The period is determined by the operator alone.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = MDCObjectSearchFilterOnField.OPERATOR_NEXT_YEAR;
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is in this year
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddThisYearCriteria(MCode field)
        {
            // No value. The period is determined by the operator alone.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = MDCObjectSearchFilterOnField.OPERATOR_THIS_YEAR;
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is in the previous year
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddPreviousYearCriteria(MCode field)
        {
            // No value. The period is determined by the operator alone.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = MDCObjectSearchFilterOnField.OPERATOR_PREVIOUS_YEAR;
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is in the past
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddInThePastCriteria(MCode field)
        {
            // No value. The comparison point is decided by the service.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = MDCObjectSearchFilterOnField.OPERATOR_IN_THE_PAST;
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on a date attribute to test if the attribute is in the future
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddInTheFutureCriteria(MCode field)
        {
            // No value. The comparison point is decided by the service.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = MDCObjectSearchFilterOnField.OPERATOR_IN_THE_FUTURE;
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on an MCode attribute to test if the attribute equal a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddMCodeEqualCriteria(MCode field, MCode value)
        {
            // MCode filters send only the Code string of each value.
            return AddMCodeCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_EQUALS, value);
        }


        /// <summary>
        /// Add a filter on an MCode attribute to test if the attribute not equal a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddMCodeNotEqualCriteria(MCode field, MCode value)
        {
            // Single-value not-equals on an MCode field.
            return AddMCodeCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_NOT_EQUALS, value);
        }


        /// <summary>
        /// Add a filter on an MCode attribute to test if the attribute is equal to one of the specified values
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="values">The tested values</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddMCodeInListCriteria(MCode field, ICollection<MCode> values)
        {
            // One filter carries every code in the collection.
            return AddMCodeCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_IN_LIST, values);
        }


        /// <summary>
        /// Add a filter on an MCode attribute to test if the attribute is not equal to any of the specified values
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="values">The tested values</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddMCodeNotInListCriteria(MCode field, ICollection<MCode> values)
        {
            // Matches when the field equals none of the codes.
            return AddMCodeCriteria(field, MDCObjectSearchFilterOnField.OPERATOR_NOT_IN_LIST, values);
        }

        /// <summary>
        /// Add a generic filter on an MCode attribute to test if the attribute meet an operator with a value
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="oper">The operator name</param>
        /// <param name="value">The tested value</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddMCodeCriteria(
            MCode field,
            string oper,
            MCode value
            )
        {
            // A null value throws when its Code is read.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;
            // Only the code text is sent, not the whole MCode.
            filter.Values.Add(value.Code);
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a generic filter on an MCode attribute to test if the attribute meet an operator with one of the specified values
        /// </summary>
        /// <param name="field">The tested attribute</param>
        /// <param name="oper">The operator name</param>
        /// <param name="values">The tested values</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddMCodeCriteria(
            MCode field,
            string oper,
            ICollection<MCode> values
            )
        {
            // Each element's Code is added in order. A null element or a null collection throws.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;
            foreach (MCode value in values)
            {
                filter.Values.Add(value.Code);
            }
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter on objects full text content
        /// </summary>
        /// <param name="language">Full text query language identifier</param>
        /// <param name="rawQuery">String containing raw query in given language</param>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddFullTextCriteria(
            string language,
            string rawQuery
            )
        {
            // The query string is passed through unchanged in the given language. No escaping or
            // validation happens here.
            MDCObjectSearchFilterOnTextContent filter = new MDCObjectSearchFilterOnTextContent();
            filter.QueryLanguage = language;
            filter.RawQueryString = rawQuery;
            // Like any filter, it joins the current group, so its effect depends on that group's
            // operator.
            return AddFilter(filter);
        }


        /// <summary>
        /// Add a filter to test if the DC object is reserved.
        /// </summary>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddReservedCriteria()
        {
            // An object counts as reserved when its reservation user field is defined.
            return AddDefinedCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_RESERVATION_USER);
        }

        /// <summary>
        /// Add a filter to test if the DC object is not reserved.
        /// </summary>
        /// <returns>The current builder instance</returns>
        public DCObjectQueryBuilder AddNotReservedCriteria()
        {
            // An object counts as not reserved when its reservation user field is undefined.
            return AddUndefinedCriteria(ReservedObjects.RESERVED_OBJECT_FIELD_RESERVATION_USER);
        }
    }
}
