/*
 * A search result, built on MSearchResultsBase, that carries only a list of MCode values. The copy
 * constructor gives the copy its own list holding the same MCode instances, so adding or removing
 * codes affects only one side.
 */
#pragma warning disable 0108, 1591

namespace TorroVan.Messages
{

   /*============================================================*/
   /*  MDCObjectSearchResultsId                                  */
   /*============================================================*/
   [System.Serializable]
   public class MDCObjectSearchResultsId : MSearchResultsBase
   {
      // Constructors

      public MDCObjectSearchResultsId()
      {
         InitializeSpecificFields();
      }

      public MDCObjectSearchResultsId(MDCObjectSearchResultsId toCopy)
        : base(toCopy)
      {
         this.Results = new System.Collections.Generic.List<MCode>(toCopy.Results);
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
      /// Starts empty rather than null, which the copy constructor relies on, because new List
      /// throws when given null.
      /// </summary>
      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "results")]
      public System.Collections.Generic.IList<MCode> Results = new System.Collections.Generic.List<MCode>();

      #endregion

  }
}
