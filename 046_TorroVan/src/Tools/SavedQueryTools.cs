/*
 * Appends sort options to search criteria from an object type's settings. If children are custom
 * ordered, it sorts ascending by `RESERVED_OBJECT_FIELD_ORDER_IN_PARENT` without grouping;
 * otherwise it appends the type's `ChildSortFields` in their order.
 */
using TorroVan.Messages;

namespace TorroVan.Tools
{
    public static class SavedQueryTools
    {
        public static void InitializeSorting(MDCObjectUnifiedSearchCriteria criteria, MDCObjectTypeInfo typeInfo)
        {
            if (typeInfo.ChildCustomOrdered == true)
            {
                MDCObjectSortOption field = new MDCObjectSortOption();
                field.Field = ReservedObjects.RESERVED_OBJECT_FIELD_ORDER_IN_PARENT;
                field.Mode = MDCObjectSortOption.MODE_ASCENDING;
                field.GroupBy = false;
                // Options are appended without clearing, so calling this twice on the same
                // criteria duplicates them.
                criteria.SortOptions.Add(field);
            }
            else
            {
                foreach (MDCObjectSortOption dcObjectSortOption in typeInfo.ChildSortFields)
                {
                    criteria.SortOptions.Add(dcObjectSortOption);
                }
            }
        }
    }
}
