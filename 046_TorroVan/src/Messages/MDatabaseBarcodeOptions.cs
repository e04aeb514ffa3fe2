using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages {
  [Serializable()]
  public class MDatabaseBarcodeOptions : IMessage {
    [JsonProperty(PropertyName = "active")]
    public bool Active;

    [JsonProperty(PropertyName = "universalIdentifier")]
    public string UniversalIdentifier;

    [JsonProperty(PropertyName = "expirationTime")]
    public int? ExpirationTime;

    public MDatabaseBarcodeOptions() {
      InitializeSpecificFields(); 
    }

    /// <summary>
    /// Copies every field as it stands and does not call InitializeSpecificFields, so no default
    /// overrides the source values. A null ExpirationTime stays null.
    /// </summary>
    public MDatabaseBarcodeOptions(MDatabaseBarcodeOptions toCopy) {
      this.Active = toCopy.Active;
      this.UniversalIdentifier = toCopy.UniversalIdentifier;
      this.ExpirationTime = toCopy.ExpirationTime;
    }


    public virtual void Initialize() {
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields() {
      // Only Active gets a default. UniversalIdentifier stays null and ExpirationTime stays unset.
      Active = false;
    }
  }
}
