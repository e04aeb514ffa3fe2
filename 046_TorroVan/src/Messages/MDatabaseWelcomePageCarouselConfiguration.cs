using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
   /// <summary>
   /// defines the configuration of the carousel panel on the welcome page
   /// </summary>
   [Serializable]
   public class MDatabaseWelcomePageCarouselConfiguration : IMessage
   {
      /// <summary>
      /// defines the list of buttons displayed in the carousel
      /// </summary>
      [JsonProperty(PropertyName = "buttons")]
      public IList<String> Buttons = new List<String>();
      
      /// <summary>
      /// constructor
      /// </summary>
      public MDatabaseWelcomePageCarouselConfiguration()
      {
        // Buttons starts as an empty list from its field initializer. The initialization step adds
        // no buttons.
        InitializeSpecificFields();
      }

      /// <summary>
      /// copy constructor
      /// </summary>
      /// <param name="toCopy">The other instance to copy</param>
      public MDatabaseWelcomePageCarouselConfiguration(MDatabaseWelcomePageCarouselConfiguration toCopy)
      {
         // A new list is built so that the copies do not share button changes. This throws if the
         // source list is null.
         this.Buttons = new List<String>(toCopy.Buttons);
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
      }
	
   }
}//namespace TorroVan.Messages
