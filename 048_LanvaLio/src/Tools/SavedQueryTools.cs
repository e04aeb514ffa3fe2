/*
 * Fills a search's sort options from the settings of a type's children, appending to any options
 * the criteria already hold.
 */
using LanvaLio.Messages;

namespace LanvaLio.Tools
{
    public static class SavedQueryTools
    {
        public static void InitializeSorting(MDCObjectUnifiedSearchCriteria criteria, MDCObjectTypeInfo typeInfo)
        {
            // get ObjectType child's sorting
            if(typeInfo.ChildCustomOrdered)
            {
                // Custom-ordered children sort only by ascending order in parent, and
                // ChildSortFields is ignored.
                criteria.SortOptions.Add(new MDCObjectSortOption
                {
                    Field = ReservedObjects.ReservedObjectFieldOrderInParent,
                    Mode = Enums.ESortDirection.Ascending,
                    GroupBy = false
                });
            }
            else
            {
                foreach(var sortField in typeInfo.ChildSortFields)
                {
                    criteria.SortOptions.Add(sortField);
                }
            }
        }
    }
}
