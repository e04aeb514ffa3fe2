/*
 * Engine configuration that adds three account strings to MEngineConfiguration and maps them to
 * camelCase JSON keys. Copying runs the base copy first, then assigns the strings; strings are
 * immutable, so the two copies can share them.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
   [Serializable]
   public class MAzureConfiguration : MEngineConfiguration
   {
      #region Fields
      [JsonProperty(PropertyName = "accountName")]
      public string AccountName;

      [JsonProperty(PropertyName = "accountKey")]
      public string AccountKey;

      [JsonProperty(PropertyName = "urlEndpoint")]
      public string UrlEndpoint;
      #endregion

      #region Constructors
      public MAzureConfiguration() : base()
      {
         InitializeSpecificFields();
      }

      public MAzureConfiguration(MAzureConfiguration toCopy) : base(toCopy)
      {
         AccountName = toCopy.AccountName;
         AccountKey = toCopy.AccountKey;
         UrlEndpoint = toCopy.UrlEndpoint;
      }
      #endregion

      #region Methods
      /// <summary>
      /// Runs base.Initialize first so the base defaults are in place before this class's own step,
      /// which sets nothing here.
      /// </summary>
      public override void Initialize()
      {
         base.Initialize();
         InitializeSpecificFields();
      }

      private void InitializeSpecificFields() { }
      #endregion
   }
}
