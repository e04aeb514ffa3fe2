using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
   /// <summary>
   /// WebDAV access to Database
   /// </summary>
   [Serializable]
   public class MDatabaseWebDAVOptions : IMessage
   {
      /// <summary>
      /// defines whether to enable WebDAV access (True) for this database or not (False)
      /// </summary>
      [JsonProperty(PropertyName = "enabled")]
      public bool Enabled;
      
      /// <summary>
      /// defines the web host to access WebDAV for this database
      /// </summary>
      [JsonProperty(PropertyName = "host")]
      public string Host;      
            
      /// <summary>
      /// constructor
      /// </summary>
      public MDatabaseWebDAVOptions()
      {
        // WebDAV defaults to disabled, and Host stays null.
        InitializeSpecificFields();
      }

      /// <summary>
      /// copy constructor
      /// </summary>
      /// <param name="toCopy">The other instance to copy</param>
      public MDatabaseWebDAVOptions(MDatabaseWebDAVOptions toCopy)
      {
         // Enabled and Host are copied together, so a copy of an enabled instance keeps its host.
         this.Enabled = toCopy.Enabled;
         this.Host = toCopy.Host;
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
        Enabled = false;
      }
	
   }
}//namespace TorroVan.Messages
