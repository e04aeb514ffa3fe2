/*
 * A search filter on notes that adds no fields of its own. Both constructors and Initialize defer
 * to the base class and an empty InitializeSpecificFields. The linked-object filter drops filters
 * of this type when it simplifies its children.
 */
#pragma warning disable 0108, 1591

namespace TorroVan.Messages
{

   /*============================================================*/
   /*  MDCObjectSearchFilterOnNote                                  */
   /*============================================================*/
   [System.Serializable]
   public class MDCObjectSearchFilterOnNote : MDCObjectSearchFilterBase
   {
      // Constructors

      public MDCObjectSearchFilterOnNote()
      {
         InitializeSpecificFields();
      }

      public MDCObjectSearchFilterOnNote(MDCObjectSearchFilterOnNote toCopy)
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

   }
}
