using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
   /// <summary>
   /// specific search criteria for database object
   /// </summary>
   [Serializable]
   public class MDatabaseSearchCriteria : MSearchCriteria
   {
      /// <summary>
      /// Constant for SortColumn  CODE
      /// </summary>
      public static readonly string SORTING_SORTCOLUMN_CODE = "CODE";
      /// <summary>
      /// Constant for SortColumn  LABEL
      /// </summary>
      public static readonly string SORTING_SORTCOLUMN_LABEL = "LABEL";
      /// <summary>
      /// Constant for SortColumn  DESCRIPTION
      /// </summary>
      public static readonly string SORTING_SORTCOLUMN_DESCRIPTION = "DESCRIPTION";
      /// <summary>
      /// Constant for SortColumn all value
      /// </summary>
      public static new readonly string[] ALL_SORTING_SORTCOLUMN = new string[]{SORTING_SORTCOLUMN_CODE, SORTING_SORTCOLUMN_LABEL, SORTING_SORTCOLUMN_DESCRIPTION};
      
      
      /// <summary>
      /// code must contain that string 
      /// </summary>
      [JsonProperty(PropertyName = "codeContaining")]
      public string CodeContaining;      
      
      /// <summary>
      /// label must contain that string 
      /// </summary>
      [JsonProperty(PropertyName = "labelContaining")]
      public string LabelContaining;      
      
      /// <summary>
      /// description must contain that string 
      /// </summary>
      [JsonProperty(PropertyName = "descriptionContaining")]
      public string DescriptionContaining;      
      
      /// <summary>
      /// constructor
      /// </summary>
      public MDatabaseSearchCriteria()
      {
        // The base constructor runs first, then this class's own initialization, which sets
        // nothing at present. The three filters stay null, and a null filter carries no value over
        // JSON.
        InitializeSpecificFields();
      }

      /// <summary>
      /// copy constructor
      /// </summary>
      /// <param name="toCopy">The other instance to copy</param>
      public MDatabaseSearchCriteria(MDatabaseSearchCriteria toCopy) : base(toCopy)
      {
        
         // The base copy constructor has already copied the inherited criteria. Only the three
         // fields declared in this class are copied here.
         this.CodeContaining = toCopy.CodeContaining;
         this.LabelContaining = toCopy.LabelContaining;
         this.DescriptionContaining = toCopy.DescriptionContaining;
      }
      
      /// <summary>
      /// To Implement in subclass if C# is not the main language
      /// </summary>
      public override void Initialize()
      {
        // Base defaults are applied before this class's own ones, so a field set here would
        // override any shared base value.
        base.Initialize();
        InitializeSpecificFields();
      }

      ///<summary>
      /// initialize a paremeter
      ///</summary>
      private void InitializeSpecificFields()
      {
      }
	
   }
}//namespace TorroVan.Messages
