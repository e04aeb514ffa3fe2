/*
 * A filter that holds one ShortcutData code. The copy constructor duplicates that code as a new
 * instance of its runtime type, while computeSimplifiedCopy returns a new filter that shares the
 * same code instance.
 */
#pragma warning disable 0108, 1591

namespace TorroVan.Messages
{

   /*============================================================*/
   /*  MDCObjectSearchFilterOnShortcutData                                  */
   /*============================================================*/
   [System.Serializable]
   public class MDCObjectSearchFilterOnShortcutData : MDCObjectSearchFilterBase
   {
      // Constructors

      public MDCObjectSearchFilterOnShortcutData()
      {
         InitializeSpecificFields();
      }

      public MDCObjectSearchFilterOnShortcutData(MDCObjectSearchFilterOnShortcutData toCopy)
        : base(toCopy)
      {
         this.ShortcutData = (toCopy.ShortcutData != null ? (MCode)System.Activator.CreateInstance(toCopy.ShortcutData.GetType(), new object[] { toCopy.ShortcutData }) : null);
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

      /// <summary>
      /// Always returns a filter, even when ShortcutData is null, so an object-type group keeps
      /// this child even when no shortcut is set.
      /// </summary>
      public override MDCObjectSearchFilterBase computeSimplifiedCopy()
      {
         return new MDCObjectSearchFilterOnShortcutData()
         {
            ShortcutData = this.ShortcutData
         };
      }

      #region field initialization
      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "shortcutData")]
      public MCode ShortcutData;
      #endregion

   }
}
