/*
 * A filter group limited to objects reached through a link, identified by a link category code and
 * a direction code. computeSimplifiedCopy rebuilds the group by simplifying each child through a
 * switch on the child's exact type name and keeping only non-null results. The group is returned
 * even when no child survives.
 */
#pragma warning disable 0108, 1591

namespace TorroVan.Messages
{

   /*============================================================*/
   /*  MDCObjectSearchFilterOnLinkedObject                                  */
   /*============================================================*/
   [System.Serializable]
   public class MDCObjectSearchFilterOnLinkedObject : MDCObjectSearchFilterGroup
   {
      // Constructors

      public MDCObjectSearchFilterOnLinkedObject()
      {
         InitializeSpecificFields();
      }
       /// <summary>
       /// After base(toCopy), rebuilds LinkCategory as a new instance of its runtime type through
       /// that type's one-argument constructor, keeping null as null, and copies Direction.
       /// </summary>
       public MDCObjectSearchFilterOnLinkedObject(MDCObjectSearchFilterOnLinkedObject toCopy)
        : base(toCopy)
      {
         this.LinkCategory = (toCopy.LinkCategory != null ? (MCode)System.Activator.CreateInstance(toCopy.LinkCategory.GetType(), new object[] { toCopy.LinkCategory }) : null);
         this.Direction = toCopy.Direction;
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
         // Sized to the source child count, since at most that many simplified children can
         // result.
         System.Collections.Generic.List<MDCObjectSearchFilterBase> computedFilters = new System.Collections.Generic.List<MDCObjectSearchFilterBase>(this.Filters.Count);

         foreach (MDCObjectSearchFilterBase filter in this.Filters)
         {
            MDCObjectSearchFilterBase computedFilter = null;
            // Matching uses the full type name, so only these exact classes are handled. A child
            // of any other type, such as a subclass or a parent, retention, shortcut or task
            // filter, leaves computedFilter null and is dropped.
            switch (filter.GetType().ToString())
            {
               case "TorroVan.Messages.MDCObjectSearchFilterOnObjectType":
                  computedFilter = ((MDCObjectSearchFilterOnObjectType)filter).computeSimplifiedCopy();
                  break;

               case "TorroVan.Messages.MDCObjectSearchFilterGroup":
                  computedFilter = ((MDCObjectSearchFilterGroup)filter).computeSimplifiedCopy();
                  break;

               case "TorroVan.Messages.MDCObjectSearchFilterOnField":
                  computedFilter = ((MDCObjectSearchFilterOnField)filter).computeSimplifiedCopy();
                  break;

               case "TorroVan.Messages.MDCObjectSearchFilterOnLinkedObject":
                  computedFilter = ((MDCObjectSearchFilterOnLinkedObject)filter).computeSimplifiedCopy();
                  break;

               case "TorroVan.Messages.MDCObjectSearchFilterOnTextContent":
                  computedFilter = ((MDCObjectSearchFilterOnTextContent)filter).computeSimplifiedCopy();
                  break;

               // Note filters are matched here but left null, so they never reach the simplified
               // group.
               case "TorroVan.Messages.MDCObjectSearchFilterOnNote":
                  break;
            }

            if (computedFilter != null)
            {
               computedFilters.Add(computedFilter);
            }
         }

         // Unlike the object-type filter, this returns a group even when Filters is empty.
         // LinkCategory is the same instance as the source's, not a copy.
         return new MDCObjectSearchFilterOnLinkedObject()
         {
            Operator = this.Operator,
            Direction = this.Direction,
            LinkCategory = this.LinkCategory,
            Filters = computedFilters
         };
      }


      #region MODE lists initialization
      /// <summary>
      /// Direction codes. Direction is copied as-is and is not checked against ALL_DIRECTION here.
      /// </summary>
      public static readonly string DIRECTION_OUTGOING = "O";
      public static readonly string DIRECTION_INCOMING = "I";

      public static readonly string[] ALL_DIRECTION = new string[] { DIRECTION_OUTGOING, DIRECTION_INCOMING };

      #endregion

      #region field initialization

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "linkCategory")]
      public MCode LinkCategory;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "direction")]
      public string Direction;

      #endregion

  }
}
