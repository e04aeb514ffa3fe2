using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
   /// <summary>
   /// options for database scanning
   /// </summary>
   [Serializable]
   public class MDatabaseScanOptions : IMessage
   {
      /// <summary>
      /// defines the TCP/IP server port to receive asynchronous scanning messages
      /// </summary>
      [JsonProperty(PropertyName = "port")]
      public int? Port;      
      
      /// <summary>
      /// constructor
      /// </summary>
      public MDatabaseScanOptions()
      {
        // Port defaults to 9009 here. The copy constructor skips this step and takes the source
        // value as is, even when it is null.
        InitializeSpecificFields();
      }

      /// <summary>
      /// copy constructor
      /// </summary>
      /// <param name="toCopy">The other instance to copy</param>
      public MDatabaseScanOptions(MDatabaseScanOptions toCopy)
      {
         // A copy keeps a null Port from the source rather than falling back to 9009.
         this.Port = toCopy.Port;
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
        Port = 9009;
      }
	
   }
}//namespace TorroVan.Messages
