using System;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
   /// <summary>
   /// defines how to compute the database startup page whose properties are company, portfolio...
   /// </summary>
   [Serializable]
   public class MDatabaseStartupPageOptions : IMessage
   {
      /// <summary>
      /// Constent for property PageComputation : D
      /// </summary>      
      public static readonly string PAGECOMPUTATION_DISABLED = "D";
      /// <summary>
      /// Constent for property PageComputation : C
      /// </summary>      
      public static readonly string PAGECOMPUTATION_CONSTANT = "C";
      /// <summary>
      /// Constent for property PageComputation : S
      /// </summary>      
      public static readonly string PAGECOMPUTATION_SCRIPT = "S";
      /// <summary>
      /// Constent for property PageComputation list of all value
      /// </summary>      
      public static readonly string[] ALL_PAGECOMPUTATION = new string[]{PAGECOMPUTATION_DISABLED, PAGECOMPUTATION_CONSTANT, PAGECOMPUTATION_SCRIPT};

      /// <summary>
      /// indicates how to compute the database startup page
      /// </summary>
      [JsonProperty(PropertyName = "pageComputation")]
      public string PageComputation;
      
      /// <summary>
      /// defines the computation script
      /// </summary>
      [JsonProperty(PropertyName = "script")]
      public string Script;      
      
      /// <summary>
      /// defines the database startup page
      /// </summary>
      [JsonProperty(PropertyName = "startupPage")]
      public string StartupPage;      
      
      /// <summary>
      /// constructor
      /// </summary>
      public MDatabaseStartupPageOptions()
      {
        // No defaults are set. PageComputation, Script and StartupPage all stay null until
        // assigned, so PageComputation is not one of the ALL_PAGECOMPUTATION values at first.
        InitializeSpecificFields();
      }

      /// <summary>
      /// copy constructor
      /// </summary>
      /// <param name="toCopy">The other instance to copy</param>
      public MDatabaseStartupPageOptions(MDatabaseStartupPageOptions toCopy)
      {
         // The three strings are copied together, so a copy keeps the chosen computation mode
         // along with its script and page.
         this.PageComputation = toCopy.PageComputation;
         this.Script = toCopy.Script;
         this.StartupPage = toCopy.StartupPage;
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
