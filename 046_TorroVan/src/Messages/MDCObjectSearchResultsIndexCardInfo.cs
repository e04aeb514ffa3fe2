/*
 * A search result, built on MSearchResultsBase, whose items are MDCObjectIndexCardInfo objects.
 * The copy constructor runs base(toCopy) and then builds a new list over the same item objects.
 * The two lists can grow or shrink independently, but they share each item.
 */
#pragma warning disable 0108, 1591

namespace TorroVan.Messages
{

   /*============================================================*/
   /*  MDCObjectSearchResultsIndexCardInfo                                  */
   /*============================================================*/
   [System.Serializable]
   public class MDCObjectSearchResultsIndexCardInfo : MSearchResultsBase
   {
      // Constructors

      public MDCObjectSearchResultsIndexCardInfo()
      {
         InitializeSpecificFields();
      }

      public MDCObjectSearchResultsIndexCardInfo(MDCObjectSearchResultsIndexCardInfo toCopy)
        : base(toCopy)
      {
         this.Results = new System.Collections.Generic.List<MDCObjectIndexCardInfo>(toCopy.Results);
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

      #region field initialization

      /// <summary>
      /// Initialized to an empty list so a new or copied result never starts with null. The copy
      /// constructor throws if the source's list is null.
      /// </summary>
      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "results")]
      public System.Collections.Generic.IList<MDCObjectIndexCardInfo> Results = new System.Collections.Generic.List<MDCObjectIndexCardInfo>();

      #endregion

  }
}
