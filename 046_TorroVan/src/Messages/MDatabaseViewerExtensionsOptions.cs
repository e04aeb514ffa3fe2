using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
   /// <summary>
   /// Defines one viewer configuration 
   /// </summary>
   [Serializable]
   public class MDatabaseViewerExtensionsOptions : IMessage
   {
      /// <summary>
      /// defines the name of the viewer
      /// </summary>
      [JsonProperty(PropertyName = "viewerName")]
      public string ViewerName;
      
      /// <summary>
      /// list extensions managed by this viewer
      /// </summary>
      [JsonProperty(PropertyName = "extensions")]
      public IList<String> Extensions = new List<String>();
      
      /// <summary>
      /// constructor
      /// </summary>
      public MDatabaseViewerExtensionsOptions()
      {
        // Extensions already starts as an empty list from its field initializer, so a new instance
        // never has a null list.
        InitializeSpecificFields();
      }

      /// <summary>
      /// copy constructor
      /// </summary>
      /// <param name="toCopy">The other instance to copy</param>
      public MDatabaseViewerExtensionsOptions(MDatabaseViewerExtensionsOptions toCopy)
      {
         this.ViewerName = toCopy.ViewerName;
         // A new list is built so that changing one instance's extensions does not change the
         // other's. This throws if the source list is null.
         this.Extensions = new List<String>(toCopy.Extensions);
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
