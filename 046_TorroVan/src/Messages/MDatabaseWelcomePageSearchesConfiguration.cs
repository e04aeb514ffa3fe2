using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
   /// <summary>
   /// defines the configuration of the searches panel on the welcome page
   /// </summary>
   [Serializable]
   public class MDatabaseWelcomePageSearchesConfiguration : IMessage
   {
      /// <summary>
      /// defines whether to hide the personal searches entry (True) or not (False)
      /// </summary>
      [JsonProperty(PropertyName = "hidePersonalSearchesEntry")]
      public bool HidePersonalSearchesEntry;
      
      /// <summary>
      /// defines whether to hide the predefined searches entry (True) or not (False)
      /// </summary>
      [JsonProperty(PropertyName = "hidePredefinedSearchesEntry")]
      public bool HidePredefinedSearchesEntry;
      
      /// <summary>
      /// defines whether to hide the full text searches entry (True) or not (False)
      /// </summary>
      [JsonProperty(PropertyName = "hideFullTextSearchEntry")]
      public bool HideFullTextSearchEntry;
      
      /// <summary>
      /// defines whether to hide the label searches entry (True) or not (False)
      /// </summary>
      [JsonProperty(PropertyName = "hideSearchOnLabelEntry")]
      public bool HideSearchOnLabelEntry;
      
      /// <summary>
      /// defines whether to hide the quick label searches entry (True) or not (False)
      /// </summary>
      [JsonProperty(PropertyName = "hideQuickSearchEntry")]
      public bool HideQuickSearchEntry;      
      
      /// <summary>
      /// constructor
      /// </summary>
      public MDatabaseWelcomePageSearchesConfiguration()
      {
        // All five search entries default to shown, since every flag is false.
        InitializeSpecificFields();
      }

      /// <summary>
      /// copy constructor
      /// </summary>
      /// <param name="toCopy">The other instance to copy</param>
      public MDatabaseWelcomePageSearchesConfiguration(MDatabaseWelcomePageSearchesConfiguration toCopy)
      {
         // Flags are copied by value. This constructor is the one that
         // MDatabaseWelcomePageConfiguration reaches through Activator.CreateInstance.
         this.HidePersonalSearchesEntry = toCopy.HidePersonalSearchesEntry;
         this.HidePredefinedSearchesEntry = toCopy.HidePredefinedSearchesEntry;
         this.HideFullTextSearchEntry = toCopy.HideFullTextSearchEntry;
         this.HideSearchOnLabelEntry = toCopy.HideSearchOnLabelEntry;
         this.HideQuickSearchEntry = toCopy.HideQuickSearchEntry;
      }

      /// <summary>
      /// To Implement in subclass if C# is not the main language
      /// </summary>
      public virtual void Initialize()
      {
        InitializeSpecificFields();
      }

      ///<summary>
      /// initialize a parameter
      ///</summary>
      private void InitializeSpecificFields()
      {
        // Calling Initialize again resets every entry to shown.
        HidePersonalSearchesEntry = false;
                HidePredefinedSearchesEntry = false;
                HideFullTextSearchEntry = false;
                HideSearchOnLabelEntry = false;
                HideQuickSearchEntry = false;
      }
	
   }
}//namespace TorroVan.Messages
