/*
 * A search result, built on MSearchResultsBase, that carries a list of MDCObjectFullInfo items.
 * After base(toCopy), the copy constructor puts the same item objects into a new list. Reordering
 * the copy therefore leaves the source list alone, while changes made to an item show in both.
 */
#pragma warning disable 0108, 1591

namespace TorroVan.Messages
{

   /*============================================================*/
   /*  MDCObjectSearchResultsFullInfo                                  */
   /*============================================================*/
   [System.Serializable]
   public class MDCObjectSearchResultsFullInfo : MSearchResultsBase
   {
      // Constructors

      public MDCObjectSearchResultsFullInfo()
      {
         InitializeSpecificFields();
      }

      public MDCObjectSearchResultsFullInfo(MDCObjectSearchResultsFullInfo toCopy)
        : base(toCopy)
      {
         this.Results = new System.Collections.Generic.List<MDCObjectFullInfo>(toCopy.Results);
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
      /// Starts empty rather than null. The copy constructor throws if the source's list is null.
      /// </summary>
      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "results")]
      public System.Collections.Generic.IList<MDCObjectFullInfo> Results = new System.Collections.Generic.List<MDCObjectFullInfo>();

      #endregion

  }
}
