using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
   /// <summary>
   /// electronic signature options for database
   /// </summary>
   [Serializable]
   public class MDatabaseSignatureOptions : IMessage
   {
      /// <summary>
      /// defines the name of the signature provider which will sign documents for this database
      /// </summary>
      [JsonProperty(PropertyName = "provider")]
      public MCode Provider;      
      
      /// <summary>
      /// constructor
      /// </summary>
      public MDatabaseSignatureOptions()
      {
        // Provider has no default and stays null until set or read from JSON.
        InitializeSpecificFields();
      }

      /// <summary>
      /// copy constructor
      /// </summary>
      /// <param name="toCopy">The other instance to copy</param>
      public MDatabaseSignatureOptions(MDatabaseSignatureOptions toCopy)
      {
         // The copy is built through the runtime type of Provider, so a subclass keeps its type.
         // That type needs a public constructor taking one instance of itself; without one,
         // Activator.CreateInstance throws. A null provider is copied as null.
         this.Provider = toCopy.Provider != null ? (MCode) Activator.CreateInstance(toCopy.Provider.GetType(), toCopy.Provider) : null;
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
