using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
   /// <summary>
   /// database options related to pickup objects
   /// </summary>
   [Serializable]
   public class MDatabaseTasksOptions : IMessage
   {
      /// <summary>
      /// defines whether to take into account logically deleted document in pickup list (True) or not (False)
      /// </summary>
      [JsonProperty(PropertyName = "hideLogicallyDeletedObjects")]
      public bool HideLogicallyDeletedObjects;      
      
      /// <summary>
      /// constructor
      /// </summary>
      public MDatabaseTasksOptions()
      {
        // The field defaults to false. Because it is a bool and not nullable, JSON that omits it
        // leaves this default in place.
        InitializeSpecificFields();
      }

      /// <summary>
      /// copy constructor
      /// </summary>
      /// <param name="toCopy">The other instance to copy</param>
      public MDatabaseTasksOptions(MDatabaseTasksOptions toCopy)
      {
         // The single flag is copied by value.
         this.HideLogicallyDeletedObjects = toCopy.HideLogicallyDeletedObjects;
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
        HideLogicallyDeletedObjects = false;
      }
	
   }
}//namespace TorroVan.Messages
