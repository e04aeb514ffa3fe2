/*
 * A search result, built on MSearchResultsBase, that carries a list of MDCObjectInfo items. The
 * copy constructor runs base(toCopy) and then wraps the source's items in a new list. Each item
 * object is shared between the two results, while the lists themselves are separate.
 */
#pragma warning disable 0108, 1591

namespace TorroVan.Messages
{

   /*============================================================*/
   /*  MDCObjectSearchResultsInfo                                  */
   /*============================================================*/
   [System.Serializable]
   public class MDCObjectSearchResultsInfo : MSearchResultsBase
   {
      // Constructors

      public MDCObjectSearchResultsInfo()
      {
         InitializeSpecificFields();
      }

      public MDCObjectSearchResultsInfo(MDCObjectSearchResultsInfo toCopy)
        : base(toCopy)
      {
         this.Results = new System.Collections.Generic.List<MDCObjectInfo>(toCopy.Results);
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
      /// Starts as an empty list. Copying a result whose list was set to null throws in the copy
      /// constructor.
      /// </summary>
      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "results")]
      public System.Collections.Generic.IList<MDCObjectInfo> Results = new System.Collections.Generic.List<MDCObjectInfo>();

      #endregion

  }
}
