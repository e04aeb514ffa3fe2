/*
 * Builds a unified search request for DC objects through chained calls that each return the same
 * builder. A stack of filter groups holds the nesting. The bottom entry is the root AND group made
 * by the default constructor. Each push adds the new group as a child of the current top and then
 * makes it the top, and every filter goes into whichever group is on top. Typed helpers turn
 * strings, integers, dates and codes into the string values of a field filter, and the deletion
 * helpers also switch a builder-wide flag. SearchCriteria wraps the root group and that flag in a
 * new request object on each read.
 */
using LanvaLio.Messages;
using LanvaLio.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace LanvaLio.Tools
{
    /// <summary>
    /// Calls must keep pushes and pops balanced, because the stack position decides where each
    /// filter lands. A filter added after a Pop goes into the parent group, not into the group that
    /// was just closed.
    /// </summary>
    public class DCObjectQueryBuilder
    {
        /// <summary>
        /// Used for every date value. The date is zero-padded in 24-hour form with whole seconds,
        /// so milliseconds are dropped and DateTime.Kind is not converted. It is applied with the
        /// invariant culture, so ':' is always a colon and the Gregorian calendar is used.
        /// </summary>
        public const string StandardDataTimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// The top is the group that receives new filters and groups, and the bottom is the root
        /// returned by RootGroup and SearchCriteria. Every group above the root is also held in its
        /// parent's Filters list, so popping it only stops further additions and it stays in the
        /// tree.
        /// </summary>
        private Stack<MDCObjectSearchFilterGroup> groupStack;

        // Deleted objects filter sent by SearchCriteria. A deletion user or deletion date criterion
        // switches it to logically deleted objects only.
        private EDCObjectDeletedFilter deletedObjects = EDCObjectDeletedFilter.NotLogicallyDeletedOnly;

        public DCObjectQueryBuilder()
        {
            // The root is pushed while the stack is empty, so PushGroup adds it to no parent. It
            // is the only group without one.
            this.groupStack = new Stack<MDCObjectSearchFilterGroup>();
            this.PushAndGroup();
        }

        public DCObjectQueryBuilder(DCObjectQueryBuilder builderToCopy)
        {
            // CopyTo writes the stack top first, so the array is reversed to put the bottom first.
            // For example, with root R under an open group G, CopyTo gives [G, R], the reverse
            // gives [R, G], and the Stack constructor pushes R then G, leaving G on top as in the
            // source.
            MDCObjectSearchFilterGroup[] groups = new MDCObjectSearchFilterGroup[builderToCopy.groupStack.Count];
            builderToCopy.groupStack.CopyTo(groups, 0);
            Array.Reverse(groups);

            // Only the stack is new. The group objects are the same instances, so a filter added
            // to a shared group through either builder appears in both trees.
            this.groupStack = new Stack<MDCObjectSearchFilterGroup>(groups);
            // The deleted-objects flag is copied by value, so a later deletion criterion on one
            // builder does not switch the other.
            this.deletedObjects = builderToCopy.deletedObjects;
        }

        #region Properties

        public MDCObjectUnifiedSearchCriteria SearchCriteria
        {
            get
            {
                // A new request object is made on every read, but Filter is the live root group
                // and not a copy. Filters added after reading still change a request obtained
                // earlier.
                MDCObjectUnifiedSearchCriteria criteria = new MDCObjectUnifiedSearchCriteria();
                // The counting settings are fixed here and do not depend on anything added to the
                // builder.
                criteria.Counting = new MSearchCounting
                {
                    CountMode = ESearchCountMode.None,
                    CountLimit = 0,
                    CountHint = 200
                };
                // Every request built here leaves out logically deleted objects, unless a deletion
                // user or deletion date criterion was added: then it searches only those.
                criteria.DeletedObjects = this.deletedObjects;
                criteria.Filter = DCObjectQueryBuilder.First(this.groupStack);
                return criteria;
            }
        }

        public MDCObjectSearchFilterGroup RootGroup
        {
            // First returns the bottom of the stack, which is the root group, and not the group
            // currently on top.
            get { return First(this.groupStack); }
        }

        #endregion

        #region DSL

        public DCObjectQueryBuilder AddFilterOnField(MCode field, ESearchFieldOperator oper, string valueAsString)
        {
            // Wraps the value in a one-element list so the ArrayList overload applies its
            // empty-string skip. An empty valueAsString therefore gives a filter with no values.
            ArrayList list = new ArrayList();
            list.Add(valueAsString);
            return this.AddFilterOnField(field, oper, list);
        }

        public DCObjectQueryBuilder AddFilterOnField(MCode field, ESearchFieldOperator oper, params string[] values)
        {
            // The array's elements are copied into an ArrayList, so each must be a string, as the
            // list overload casts them.
            return this.AddFilterOnField(field, oper, new ArrayList(values));
        }

        public DCObjectQueryBuilder AddFilterOnField(MCode field, ESearchFieldOperator oper, ArrayList values)
        {
            // Builds one field filter whose values are the non-empty strings of the list, in
            // order. For example, {"A", "", "B"} yields values A and B. A null list, or one
            // holding only empty strings, still adds the filter with no values.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;

            if(values != null)
            {
                // foreach casts each element to string, so a non-string element throws
                // InvalidCastException.
                foreach(string value in values)
                {
                    if(! value.Equals(string.Empty))
                    {
                        filter.Values.Add(value);
                    }
                }
            }

            return this.AddFilter(filter);
        }

        public DCObjectQueryBuilder AddFilter(MDCObjectSearchFilterBase filter)
        {
            // Peek makes the filter a child of the group on top. If the root has been popped, the
            // stack is empty and Peek throws InvalidOperationException.
            this.groupStack.Peek().Filters.Add(filter);
            return this;
        }

        public DCObjectQueryBuilder PushAndGroup()
        {
            // AND and OR groups differ only in the operator given to the new group; both are
            // attached and pushed the same way.
            return this.PushGroup(ESearchGroupOperator.And);
        }

        public DCObjectQueryBuilder PushOrGroup()
        {
            return this.PushGroup(ESearchGroupOperator.Or);
        }

        public DCObjectQueryBuilder PushGroup(ESearchGroupOperator groupOperator)
        {
            // The new group starts with no filters and is filled by the calls that follow until
            // the matching Pop.
            MDCObjectSearchFilterGroup group = new MDCObjectSearchFilterGroup();
            group.Operator = groupOperator;
            return this.PushGroup(group);
        }

        public DCObjectQueryBuilder PushGroup(MDCObjectSearchFilterGroup group)
        {
            // This is skipped only when the stack is empty, which is the root push in the
            // constructor. Any other group becomes a child of the current top before it is pushed,
            // so it is already part of the tree when Pop later removes it from the stack.
            if(this.groupStack.Count != 0)
            {
                this.groupStack.Peek().Filters.Add(group);
            }

            // From here on, AddFilter and further pushes go into this group until a matching Pop.
            this.groupStack.Push(group);
            return this;
        }

        #endregion

        #region Groups

        // Linked objects

        public DCObjectQueryBuilder PushAndLinkedObjectGroup(MCode linkCategory, EDCObjectLinkDirection direction)
        {
            // Shorthand for PushLinkedObjectGroup with the AND operator.
            return this.PushLinkedObjectGroup(ESearchGroupOperator.And, linkCategory, direction);
        }

        public DCObjectQueryBuilder PushOrLinkedObjectGroup(MCode linkCategory, EDCObjectLinkDirection direction)
        {
            return this.PushLinkedObjectGroup(ESearchGroupOperator.Or, linkCategory, direction);
        }

        public DCObjectQueryBuilder PushLinkedObjectGroup(ESearchGroupOperator groupOperator, MCode linkCategory, EDCObjectLinkDirection direction)
        {
            // This object is pushed through PushGroup, so it is both a child of the current top
            // and the new top. Its own data are the link category and direction, and the filters
            // added until the next Pop become its children.
            MDCObjectSearchFilterOnLinkedObject group = new MDCObjectSearchFilterOnLinkedObject();
            group.Operator = groupOperator;
            group.LinkCategory = linkCategory;
            group.Direction = direction;
            return this.PushGroup(group);
        }

        // Object type

        public DCObjectQueryBuilder PushAndFilterOnObjectType()
        {
            return this.PushFilterOnObjectType(ESearchGroupOperator.And);
        }

        public DCObjectQueryBuilder PushOrFilterOnObjectType()
        {
            return this.PushFilterOnObjectType(ESearchGroupOperator.Or);
        }

        public DCObjectQueryBuilder PushFilterOnObjectType(ESearchGroupOperator oper)
        {
            // Pushed like a plain group. Filters added until the next Pop go into this object-type
            // group, which carries only its operator.
            MDCObjectSearchFilterOnObjectType group = new MDCObjectSearchFilterOnObjectType();
            group.Operator = oper;
            return this.PushGroup(group);
        }

        // Simple

        public DCObjectQueryBuilder Pop()
        {
            // Removes only the top from the stack, and the group stays in its parent's Filters
            // list. Each Pop must match an earlier push. Popping the root empties the stack, after
            // which AddFilter throws, and a new push becomes the bottom that RootGroup and
            // SearchCriteria return in place of the old root.
            this.groupStack.Pop();
            return this;
        }

        #endregion

        #region Specialized criterias

        // Simple type criterias

        public DCObjectQueryBuilder AddIdCriteria(MCode id)
        {
            // Compares the reserved id field with the id's Code string.
            return this.AddMCodeEqualCriteria(ReservedObjects.ReservedObjectFieldId, id);
        }

        public DCObjectQueryBuilder AddIdsCriteria(ICollection<MCode> ids)
        {
            // Each id contributes its Code string to a single InList filter.
            return this.AddMCodeInListCriteria(ReservedObjects.ReservedObjectFieldId, ids);
        }

        public DCObjectQueryBuilder AddStateCriteria(MState state)
        {
            // A state is compared by its Value string.
            return this.AddStringEqualCriteria(ReservedObjects.ReservedObjectFieldState, state.Value);
        }

        public DCObjectQueryBuilder AddStatesCriteria(ICollection<MState> states)
        {
            // Projects each state to its Value, keeping the collection's order, so the InList
            // filter holds plain strings like the single-state overload. An empty collection
            // yields an InList filter with no values.
            List<string> values = new List<string>(states.Count);
            
            foreach(MState state in states)
            {
                values.Add(state.Value);
            }

            return this.AddStringInListCriteria(ReservedObjects.ReservedObjectFieldState, values);
        }

        // Hierarchical criterias

        public DCObjectQueryBuilder AddChildrenOfCriteria(MCode parent)
        {
            // Push, add and pop leave the stack as it was. The current group gains one AND
            // linked-object group over the reserved hierarchical link category, in the Incoming
            // direction, whose only child is the id equality on parent.
            this.PushLinkedObjectGroup(ESearchGroupOperator.And, new MCode(ReservedObjects.ReservedLinkCategoryHierarchical), EDCObjectLinkDirection.Incoming);
            this.AddIdCriteria(parent);
            this.Pop();

            return this;
        }

        public DCObjectQueryBuilder AddParentOfCriteria(MCode child)
        {
            // Same shape as AddChildrenOfCriteria, but in the Outgoing direction and matching the
            // child's id.
            this.PushLinkedObjectGroup(ESearchGroupOperator.And, new MCode(ReservedObjects.ReservedLinkCategoryHierarchical), EDCObjectLinkDirection.Outgoing);
            this.AddIdCriteria(child);
            this.Pop();

            return this;
        }

        // Reserved fields criterias

        public DCObjectQueryBuilder AddDescriptionContainingCriteria(string description)
        {
            // Contains matches part of the description, while AddDescriptionCriteria below uses
            // Equals on the whole value.
            return this.AddStringContainsCriteria(ReservedObjects.ReservedObjectFieldDescription, description);
        }

        public DCObjectQueryBuilder AddDescriptionCriteria(string description)
        {
            return this.AddStringEqualCriteria(ReservedObjects.ReservedObjectFieldDescription, description);
        }

        public DCObjectQueryBuilder AddCreationUserCriteria(MCode user)
        {
            // User criteria on reserved fields compare the user's Code string with Equals.
            return this.AddMCodeEqualCriteria(ReservedObjects.ReservedObjectFieldCreationUser, user);
        }

        public DCObjectQueryBuilder AddMinimumCreationDateCriteria(DateTime date)
        {
            // Minimum and maximum bounds are inclusive (GreaterOrEquals and LowerOrEquals) and are
            // formatted by AddDateCriteria. Calling both adds two separate filters to the current
            // group rather than one range filter. The same holds for the update, reservation and
            // deletion dates below.
            return this.AddDateGreaterOrEqualsCriteria(ReservedObjects.ReservedObjectFieldCreationDate, date);
        }

        public DCObjectQueryBuilder AddMaximumCreationDateCriteria(DateTime date)
        {
            return this.AddDateLowerOrEqualsCriteria(ReservedObjects.ReservedObjectFieldCreationDate, date);
        }

        public DCObjectQueryBuilder AddLastUpdateUserCriteria(MCode user)
        {
            return this.AddMCodeEqualCriteria(ReservedObjects.ReservedObjectFieldLastUpdateUser, user);
        }

        public DCObjectQueryBuilder AddMinimumLastUpdateDateCriteria(DateTime date)
        {
            return this.AddDateGreaterOrEqualsCriteria(ReservedObjects.ReservedObjectFieldLastUpdateDate, date);
        }

        public DCObjectQueryBuilder AddMaximumLastUpdateDateCriteria(DateTime date)
        {
            return this.AddDateLowerOrEqualsCriteria(ReservedObjects.ReservedObjectFieldLastUpdateDate, date);
        }

        // Reservation fields criterias

        public DCObjectQueryBuilder AddReservationUserCriteria(MCode user)
        {
            return this.AddMCodeEqualCriteria(ReservedObjects.ReservedObjectFieldReservationUser, user);
        }

        public DCObjectQueryBuilder AddMinimumReservationDateCriteria(DateTime date)
        {
            return this.AddDateGreaterOrEqualsCriteria(ReservedObjects.ReservedObjectFieldReservationDate, date);
        }

        public DCObjectQueryBuilder AddMaximumReservationDateCriteria(DateTime date)
        {
            return this.AddDateLowerOrEqualsCriteria(ReservedObjects.ReservedObjectFieldReservationDate, date);
        }

        // Deletion fields criterias

        public DCObjectQueryBuilder AddDeletionUserCriteria(MCode user)
        {
            // The builder-wide flag is set before the filter is added and is never reset. Even a
            // deletion criterion inside a nested OR group makes the whole request ask for
            // logically deleted objects only.
            this.deletedObjects = EDCObjectDeletedFilter.LogicallyDeletedOnly;
            return this.AddMCodeEqualCriteria(ReservedObjects.ReservedObjectFieldDeletionUser, user);
        }

        public DCObjectQueryBuilder AddMinimumDeletionDateCriteria(DateTime date)
        {
            // Sets the same flag as AddDeletionUserCriteria, for the inclusive lower bound on the
            // deletion date.
            this.deletedObjects = EDCObjectDeletedFilter.LogicallyDeletedOnly;
            return this.AddDateGreaterOrEqualsCriteria(ReservedObjects.ReservedObjectFieldDeletionDate, date);
        }

        public DCObjectQueryBuilder AddMaximumDeletionDateCriteria(DateTime date)
        {
            // Sets the same flag, for the inclusive upper bound on the deletion date.
            this.deletedObjects = EDCObjectDeletedFilter.LogicallyDeletedOnly;
            return this.AddDateLowerOrEqualsCriteria(ReservedObjects.ReservedObjectFieldDeletionDate, date);
        }

        // Read/Unread criterias

        public DCObjectQueryBuilder AddUnreadCriteria(bool unread)
        {
            // Unread is expressed by whether the reserved field is set: true adds IsSpecified and
            // false adds IsUndefined, neither with values.
            if(unread)
            {
                return this.AddDefinedCriteria(ReservedObjects.ReservedObjectFieldUnread);
            }
            else
            {
                return this.AddUndefinedCriteria(ReservedObjects.ReservedObjectFieldUnread);
            }
        }

        // Type criterias

        public DCObjectQueryBuilder AddOfTypeCriteria(MCode objectType)
        {
            return this.AddMCodeEqualCriteria(ReservedObjects.ReservedObjectFieldType, objectType);
        }

        public DCObjectQueryBuilder AddOfTypeCriteria(ICollection<MCode> objectTypes)
        {
            // The enumerator is taken before the count check, but it is used only in the
            // single-element branch.
            IEnumerator<MCode> types = objectTypes.GetEnumerator();

            // Exactly one type is sent as an Equals filter through the single-code overload. Zero
            // or several types go as InList, so an empty collection yields an InList filter with
            // no values.
            if(objectTypes.Count == 1)
            {
                // MoveNext must run before Current is read. With a count of 1, it positions the
                // enumerator on the only element.
                types.MoveNext();
                return this.AddOfTypeCriteria(types.Current);
            }
            else
            {
                return this.AddMCodeInListCriteria(ReservedObjects.ReservedObjectFieldType, objectTypes);
            }
        }

        // Indexation model

        public DCObjectQueryBuilder AddOfIndexModelCriteria(MCode indexationModel)
        {
            return this.AddMCodeEqualCriteria(ReservedObjects.ReservedObjectFieldIndexationModel, indexationModel);
        }

        // Custom fields

        // Is specified
        public DCObjectQueryBuilder AddDefinedCriteria(MCode field)
        {
            // No values are added: the IsSpecified operator alone is the criterion, as with
            // IsUndefined below.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = ESearchFieldOperator.IsSpecified;

            return this.AddFilter(filter);
        }

        // Is unspecified
        public DCObjectQueryBuilder AddUndefinedCriteria(MCode field)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = ESearchFieldOperator.IsUndefined;

            return this.AddFilter(filter);
        }

        // String

        public DCObjectQueryBuilder AddStringEqualCriteria(MCode field, String value)
        {
            // The string helpers only choose the operator; AddStringCriteria builds the filter.
            return this.AddStringCriteria(field, ESearchFieldOperator.Equals, value);
        }

        public DCObjectQueryBuilder AddStringNotEqualCriteria(MCode field, String value)
        {
            return this.AddStringCriteria(field, ESearchFieldOperator.NotEquals, value);
        }

        public DCObjectQueryBuilder AddStringInListCriteria(MCode field, ICollection<String> values)
        {
            return this.AddStringCriteria(field, ESearchFieldOperator.InList, values);
        }

        public DCObjectQueryBuilder AddStringNotInListCriteria(MCode field, ICollection<String> values)
        {
            return this.AddStringCriteria(field, ESearchFieldOperator.NotInList, values);
        }

        public DCObjectQueryBuilder AddStringBeginsWithCriteria(MCode field, String value)
        {
            return this.AddStringCriteria(field, ESearchFieldOperator.BeginsWith, value);
        }

        public DCObjectQueryBuilder AddStringEndsWithCriteria(MCode field, String value)
        {
            return this.AddStringCriteria(field, ESearchFieldOperator.EndsWith, value);
        }

        public DCObjectQueryBuilder AddStringContainsCriteria(MCode field, String value)
        {
            return this.AddStringCriteria(field, ESearchFieldOperator.Contains, value);
        }

        public DCObjectQueryBuilder AddStringLowerThanCriteria(MCode field, String value)
        {
            return this.AddStringCriteria(field, ESearchFieldOperator.LowerThan, value);
        }

        public DCObjectQueryBuilder AddStringLowerOrEqualsCriteria(MCode field, String value)
        {
            return this.AddStringCriteria(field, ESearchFieldOperator.LowerOrEquals, value);
        }

        public DCObjectQueryBuilder AddStringGreaterThanCriteria(MCode field, String value)
        {
            return this.AddStringCriteria(field, ESearchFieldOperator.GreaterThan, value);
        }

        public DCObjectQueryBuilder AddStringGreaterOrEqualsCriteria(MCode field, String value)
        {
            return this.AddStringCriteria(field, ESearchFieldOperator.GreaterOrEquals, value);
        }

        public DCObjectQueryBuilder AddStringInsideRangeCriteria(MCode field, String valueMin, String valueMax)
        {
            // Range values go as a two-element list, minimum first and then maximum. The order is
            // positional, and the builder does not check that the minimum is not greater than the
            // maximum. The integer and date range helpers follow the same rule.
            List<String> values = new List<String>(2);
            values.Add(valueMin);
            values.Add(valueMax);

            return this.AddStringCriteria(field, ESearchFieldOperator.InsideRange, values);
        }

        public DCObjectQueryBuilder AddStringOutsideRangeCriteria(MCode field, String valueMin, String valueMax)
        {
            List<String> values = new List<String>(2);
            values.Add(valueMin);
            values.Add(valueMax);

            return this.AddStringCriteria(field, ESearchFieldOperator.OutsideRange, values);
        }

        public DCObjectQueryBuilder AddStringCriteria(MCode field, ESearchFieldOperator oper, String value)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;
            // Unlike AddFilterOnField, the string overloads keep empty strings, so an empty value
            // is sent as is.
            filter.Values.Add(value);

            return this.AddFilter(filter);
        }

        public DCObjectQueryBuilder AddStringCriteria(MCode field, ESearchFieldOperator oper, ICollection<String> values)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;

            // Values keep the collection's order, and duplicates are kept.
            foreach(String value in values)
            {
                filter.Values.Add(value);
            }

            return this.AddFilter(filter);
        }

        // Integer

        public DCObjectQueryBuilder AddIntegerEqualCriteria(MCode field, int value)
        {
            return this.AddIntegerCriteria(field, ESearchFieldOperator.Equals, value);
        }

        public DCObjectQueryBuilder AddIntegerNotEqualCriteria(MCode field, int value)
        {
            return this.AddIntegerCriteria(field, ESearchFieldOperator.NotEquals, value);
        }

        public DCObjectQueryBuilder AddIntegerInListCriteria(MCode field, ICollection<int> values)
        {
            return this.AddIntegerCriteria(field, ESearchFieldOperator.InList, values);
        }

        public DCObjectQueryBuilder AddIntegerNotInListCriteria(MCode field, ICollection<int> values)
        {
            return this.AddIntegerCriteria(field, ESearchFieldOperator.NotInList, values);
        }

        public DCObjectQueryBuilder AddIntegerLowerThanCriteria(MCode field, int value)
        {
            return this.AddIntegerCriteria(field, ESearchFieldOperator.LowerThan, value);
        }

        public DCObjectQueryBuilder AddIntegerLowerOrEqualsCriteria(MCode field, int value)
        {
            return this.AddIntegerCriteria(field, ESearchFieldOperator.LowerOrEquals, value);
        }

        public DCObjectQueryBuilder AddIntegerGreaterThanCriteria(MCode field, int value)
        {
            return this.AddIntegerCriteria(field, ESearchFieldOperator.GreaterThan, value);
        }

        public DCObjectQueryBuilder AddIntegerGreaterOrEqualsCriteria(MCode field, int value)
        {
            return this.AddIntegerCriteria(field, ESearchFieldOperator.GreaterOrEquals, value);
        }

        public DCObjectQueryBuilder AddIntegerInsideRangeCriteria(MCode field, int valueMin, int valueMax)
        {
            List<int> values = new List<int>(2);
            values.Add(valueMin);
            values.Add(valueMax);

            return this.AddIntegerCriteria(field, ESearchFieldOperator.InsideRange, values);
        }

        public DCObjectQueryBuilder AddIntegerOutsideRangeCriteria(MCode field, int valueMin, int valueMax)
        {
            List<int> values = new List<int>(2);
            values.Add(valueMin);
            values.Add(valueMax);

            return this.AddIntegerCriteria(field, ESearchFieldOperator.OutsideRange, values);
        }

        public DCObjectQueryBuilder AddIntegerCriteria(MCode field, ESearchFieldOperator oper, int value)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;
            // int.ToString() uses the current culture's number format. For example, 42 gives "42".
            filter.Values.Add(value.ToString());

            return this.AddFilter(filter);
        }

        public DCObjectQueryBuilder AddIntegerCriteria(MCode field, ESearchFieldOperator oper, ICollection<int> values)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;

            foreach(int value in values)
            {
                // Each integer is formatted the same way as in the single-value overload, in
                // collection order.
                filter.Values.Add(value.ToString());
            }

            return this.AddFilter(filter);
        }

        // DateTime

        public DCObjectQueryBuilder AddDateEqualCriteria(MCode field, DateTime value)
        {
            return this.AddDateCriteria(field, ESearchFieldOperator.Equals, value);
        }

        public DCObjectQueryBuilder AddDateNotEqualCriteria(MCode field, DateTime value)
        {
            return this.AddDateCriteria(field, ESearchFieldOperator.NotEquals, value);
        }

        public DCObjectQueryBuilder AddDateInListCriteria(MCode field, ICollection<DateTime> values)
        {
            return this.AddDateCriteria(field, ESearchFieldOperator.InList, values);
        }

        public DCObjectQueryBuilder AddDateNotInListCriteria(MCode field, ICollection<DateTime> values)
        {
            return this.AddDateCriteria(field, ESearchFieldOperator.NotInList, values);
        }

        public DCObjectQueryBuilder AddDateLowerThanCriteria(MCode field, DateTime value)
        {
            return this.AddDateCriteria(field, ESearchFieldOperator.LowerThan, value);
        }

        public DCObjectQueryBuilder AddDateLowerOrEqualsCriteria(MCode field, DateTime value)
        {
            return this.AddDateCriteria(field, ESearchFieldOperator.LowerOrEquals, value);
        }

        public DCObjectQueryBuilder AddDateGreaterThanCriteria(MCode field, DateTime value)
        {
            return this.AddDateCriteria(field, ESearchFieldOperator.GreaterThan, value);
        }

        public DCObjectQueryBuilder AddDateGreaterOrEqualsCriteria(MCode field, DateTime value)
        {
            return this.AddDateCriteria(field, ESearchFieldOperator.GreaterOrEquals, value);
        }

        public DCObjectQueryBuilder AddDateInsideRangeCriteria(MCode field, DateTime valueMin, DateTime valueMax)
        {
            List<DateTime> values = new List<DateTime>(2);
            values.Add(valueMin);
            values.Add(valueMax);

            return this.AddDateCriteria(field, ESearchFieldOperator.InsideRange, values);
        }

        public DCObjectQueryBuilder AddDateOutsideRangeCriteria(MCode field, DateTime valueMin, DateTime valueMax)
        {
            List<DateTime> values = new List<DateTime>(2);
            values.Add(valueMin);
            values.Add(valueMax);

            return this.AddDateCriteria(field, ESearchFieldOperator.OutsideRange, values);
        }

        public DCObjectQueryBuilder AddDateCriteria(MCode field, ESearchFieldOperator oper, DateTime value)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;
            // Formatted with StandardDataTimeFormat. For example, a time of 21:05:03.750 is
            // written as 21:05:03 after the date part.
            filter.Values.Add(value.ToString(DCObjectQueryBuilder.StandardDataTimeFormat, CultureInfo.InvariantCulture));

            return this.AddFilter(filter);
        }

        public DCObjectQueryBuilder AddDateCriteria(MCode field, ESearchFieldOperator oper, ICollection<DateTime> values)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;

            foreach(DateTime value in values)
            {
                // Every date in the list uses the same format, so a list of values differing only
                // in milliseconds yields duplicate strings.
                filter.Values.Add(value.ToString(DCObjectQueryBuilder.StandardDataTimeFormat, CultureInfo.InvariantCulture));
            }

            return this.AddFilter(filter);
        }

        // Tomorrow
        public DCObjectQueryBuilder AddTomorrowCriteria(MCode field)
        {
            // The relative-date operators carry no values. The operator alone names the period
            // relative to the current day, and the helpers below differ only in that operator.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = ESearchFieldOperator.Tomorrow;

            return this.AddFilter(filter);
        }

        // Today
        public DCObjectQueryBuilder AddTodayCriteria(MCode field)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = ESearchFieldOperator.Today;

            return this.AddFilter(filter);
        }

        // Yesterday
        public DCObjectQueryBuilder AddYesterdayCriteria(MCode field)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = ESearchFieldOperator.Yesterday;

            return this.AddFilter(filter);
        }

        // Next week
        public DCObjectQueryBuilder AddNextWeekCriteria(MCode field)
        {
            // Like the other relative-period helpers, this adds one value-less filter to the
            // current group.
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = ESearchFieldOperator.NextWeek;

            return this.AddFilter(filter);
        }

        // This week
        public DCObjectQueryBuilder AddThisWeekCriteria(MCode field)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = ESearchFieldOperator.ThisWeek;

            return this.AddFilter(filter);
        }

        // Previous week
        public DCObjectQueryBuilder AddPreviousWeekCriteria(MCode field)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = ESearchFieldOperator.PreviousWeek;

            return this.AddFilter(filter);
        }

        // Next month
        public DCObjectQueryBuilder AddNextMonthCriteria(MCode field)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = ESearchFieldOperator.NextMonth;

            return this.AddFilter(filter);
        }

        // This month
        public DCObjectQueryBuilder AddThisMonthCriteria(MCode field)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = ESearchFieldOperator.ThisMonth;

            return this.AddFilter(filter);
        }

        // Previous month
        public DCObjectQueryBuilder AddPreviousMonthCriteria(MCode field)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = ESearchFieldOperator.PreviousMonth;

            return this.AddFilter(filter);
        }

        // Next year
        public DCObjectQueryBuilder AddNextYearCriteria(MCode field)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = ESearchFieldOperator.NextYear;

            return this.AddFilter(filter);
        }

        // This year
        public DCObjectQueryBuilder AddThisYearCriteria(MCode field)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = ESearchFieldOperator.ThisYear;

            return this.AddFilter(filter);
        }

        // Previous year
        public DCObjectQueryBuilder AddPreviousYearCriteria(MCode field)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = ESearchFieldOperator.PreviousYear;

            return this.AddFilter(filter);
        }

        // MCode

        public DCObjectQueryBuilder AddMCodeEqualCriteria(MCode field, MCode value)
        {
            // The MCode helpers only choose the operator; AddMCodeCriteria builds the filter.
            return this.AddMCodeCriteria(field, ESearchFieldOperator.Equals, value);
        }

        public DCObjectQueryBuilder AddMCodeNotEqualCriteria(MCode field, MCode value)
        {
            return this.AddMCodeCriteria(field, ESearchFieldOperator.NotEquals, value);
        }

        public DCObjectQueryBuilder AddMCodeInListCriteria(MCode field, ICollection<MCode> values)
        {
            return this.AddMCodeCriteria(field, ESearchFieldOperator.InList, values);
        }

        public DCObjectQueryBuilder AddMCodeNotInListCriteria(MCode field, ICollection<MCode> values)
        {
            return this.AddMCodeCriteria(field, ESearchFieldOperator.NotInList, values);
        }

        public DCObjectQueryBuilder AddMCodeCriteria(MCode field, ESearchFieldOperator oper, MCode value)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;
            // Only value.Code is sent, so two MCode objects with the same Code give the same
            // filter.
            filter.Values.Add(value.Code);

            return this.AddFilter(filter);
        }

        public DCObjectQueryBuilder AddMCodeCriteria(MCode field, ESearchFieldOperator oper, ICollection<MCode> values)
        {
            MDCObjectSearchFilterOnField filter = new MDCObjectSearchFilterOnField();
            filter.Field = field;
            filter.Operator = oper;

            foreach(MCode value in values)
            {
                // Each code's Code string is added in collection order, and an empty collection
                // gives a filter with no values.
                filter.Values.Add(value.Code);
            }

            return this.AddFilter(filter);
        }

        // Full text

        public DCObjectQueryBuilder AddFullTextCriteria(ELanguage language, string rawQuery)
        {
            // This is a text-content filter, not a field filter. The raw query string is passed
            // through unchanged together with its language, and it sits in the current group like
            // any other filter.
            MDCObjectSearchFilterOnTextContent filter = new MDCObjectSearchFilterOnTextContent();
            filter.QueryLanguage = language;
            filter.RawQueryString = rawQuery;

            return this.AddFilter(filter);
        }

        // Reserved

        public DCObjectQueryBuilder AddReservedCriteria()
        {
            // Being reserved is judged only by whether the reservation user field is set, not by
            // the reservation date.
            return this.AddDefinedCriteria(ReservedObjects.ReservedObjectFieldReservationUser);
        }

        public DCObjectQueryBuilder AddNotReservedCriteria()
        {
            // The reverse of AddReservedCriteria: IsUndefined on the reservation user field.
            return this.AddUndefinedCriteria(ReservedObjects.ReservedObjectFieldReservationUser);
        }

        #endregion

        #region Internal helpers

        private static MDCObjectSearchFilterGroup First(Stack<MDCObjectSearchFilterGroup> items)
        {
            // Stack<T> enumerates from top to bottom, so moving Count times ends on the bottom
            // element, the root. For example, with root R and open groups A and then B on top, the
            // enumeration is B, A, R, and the third MoveNext leaves Current at R.
            using(Stack<MDCObjectSearchFilterGroup>.Enumerator i = items.GetEnumerator())
            {
                for(int x = 0; x < items.Count; ++x)
                {
                    i.MoveNext();
                }

                return i.Current;
            }
        }

        #endregion
    }
}
