/*
 * A filter group whose simplified form keeps only the children that still apply, and which
 * disappears entirely when none of them do. It adds no fields, so its copy constructor and
 * initialization rely on the base group.
 */
#pragma warning disable 0108, 1591

namespace TorroVan.Messages
{

   /*============================================================*/
   /*  MDCObjectSearchFilterOnObjectType                                  */
   /*============================================================*/
   [System.Serializable]
   public class MDCObjectSearchFilterOnObjectType : MDCObjectSearchFilterGroup
   {
      // Constructors

      public MDCObjectSearchFilterOnObjectType()
      {
         InitializeSpecificFields();
      }

      public MDCObjectSearchFilterOnObjectType(MDCObjectSearchFilterOnObjectType toCopy)
        : base(toCopy)
      {
      }

      // Methods

      public override void Initialize()
      {
         base.Initialize();
         InitializeSpecificFields();
      }

      private void InitializeSpecificFields()
      {
      }

      public override MDCObjectSearchFilterBase computeSimplifiedCopy()
      {
         System.Collections.Generic.List<MDCObjectSearchFilterBase> computedFilters = new System.Collections.Generic.List<MDCObjectSearchFilterBase>(this.Filters.Count);

         foreach (MDCObjectSearchFilterBase filter in this.Filters)
         {
            // The call is virtual, so each child uses its own override. A nested object-type group
            // with no surviving children returns null and is pruned here as well.
            MDCObjectSearchFilterBase computedFilter = filter.computeSimplifiedCopy();
            if (computedFilter != null)
            {
               computedFilters.Add(computedFilter);
            }
         }

         // Example: children [a field filter with null Operator, a text filter with RawQueryString
         // "abc"] leave one entry. If both had returned null, the whole group would be null.
         if (computedFilters.Count == 0)
            return null;

         return new MDCObjectSearchFilterOnObjectType()
         {
            Operator = this.Operator,
            Filters = computedFilters
         };

      }
   }
}
