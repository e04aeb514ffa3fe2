using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
   /// <summary>
   /// Defines database theme configuration
   /// </summary>
   [Serializable]
   public class MDatabaseThemeConfiguration : IMessage
   {
      /// <summary>
      /// defines the database theme
      /// </summary>
      [JsonProperty(PropertyName = "theme")]
      public string Theme;
      
      /// <summary>
      /// defines the database graphical set of icons
      /// </summary>
      [JsonProperty(PropertyName = "iconSet")]
      public string IconSet;      
      
      /// <summary>
      /// constructor
      /// </summary>
      public MDatabaseThemeConfiguration()
      {
        // Theme and IconSet have no default and stay null until set or read from JSON.
        InitializeSpecificFields();
      }

      /// <summary>
      /// copy constructor
      /// </summary>
      /// <param name="toCopy">The other instance to copy</param>
      public MDatabaseThemeConfiguration(MDatabaseThemeConfiguration toCopy)
      {
         // Both strings are copied by reference, which is enough because strings cannot change.
         this.Theme = toCopy.Theme;
         this.IconSet = toCopy.IconSet;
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
